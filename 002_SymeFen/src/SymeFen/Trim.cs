/*
 * Turns the trim settings into FFmpeg -ss/-t arguments for a given media file, based on that
 * file's measured duration.
 */
using System;
using System.IO;
using System.Globalization;

namespace SymeFen
{
    public class Trim : OptionBase
    {
        public TrimType Type { get; set; }
        public double BeginS { get; set; }
        public double EndS { get; set; }
        public bool LimitMinLength { get; set; }
        public double MinLength { get; set; }
        public double Start { get; set; }
        public double Length { get; set; }
        public double Value { get; set; }

        /// <summary>
        /// OpenEnd is empty when no time is cut, and the Length type when Start and Length sum to
        /// 0. Any other type is never empty.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                if (Type == TrimType.OpenEnd) return (BeginS + EndS == 0);
                return (Type == TrimType.Length && Start + Length == 0);
            }
        }

        public override void InitData()
        {
            base.InitData();
            Type = TrimType.OpenEnd;
            BeginS = 3;
            EndS = 3;
            LimitMinLength = false;
            MinLength = 10;
            Start = 3;
            Length = 10;
        }

        public override string Build(object data = null, bool preview = false)
        {
            string result = base.Build();
            if (Enabled && !IsEmpty && data != null && File.Exists(data.ToString()))
            {
                string fileName = data.ToString();
                double total = MediaFileHelper.GetDurationSeconds(fileName, 0);

                // With the minimum-length limit on, files no longer than MinLength are left
                // untrimmed.
                if (Type == TrimType.OpenEnd && LimitMinLength && MinLength != 0 && total <= MinLength) return result;

                // OpenEnd cuts BeginS from the start and EndS from the end: 60 s with 3 and 3
                // gives -ss 3 -t 54. Length mode starts at Start and keeps Length seconds, clamped
                // to what remains.
                double start = (Type == TrimType.OpenEnd) ? Math.Min(BeginS, total) : Math.Min(Start, total);
                double length = (Type == TrimType.OpenEnd) ? Math.Max(0, total - start - EndS) : Math.Min(Length, total - start);
                if (length <= 0)
                    return result;

                // The computed length is kept in Value for callers. Invariant culture keeps '.' as
                // the decimal separator in the arguments.
                Value = length;
                result += String.Format(String.Format(CultureInfo.InvariantCulture, "-ss {0} -t {1}", start, Value));
            }
            return result;
        }        
    }
}
