/*
 * Value type holding a Start and End pair that can test whether a value lies inside it, inclusive
 * at both ends, and can draw a random value between them.
 */
using System;

namespace SymeFen
{
    public struct Range
    {
        public Range(double start, double end) : this()
        {
            Start = start;
            End = end;
        }

        public Range(decimal start, decimal end) : this()
        {
            Start = (double)start;
            End = (double)end;
        }

        public double Start { get; set; }

        public double End { get; set; }

        public double Value
        {
            get
            {
                // A reversed range is collapsed to Start first, so the bounds passed on stay
                // ordered.
                if (End < Start)
                {
                    End = Start;
                }
                // Bounds are in hundredths: Start 1.5 and End 2 pass 150 and 201, and the drawn
                // integer is divided by 100 to return to the range's units.
                var min = (int)(Start * 100);
                var max = (int)(End * 100) + 1;
                return MediaFileHelper.GetRandomIntInRange(min, max) * 1.0 / 100;
            }
        }

        public override string ToString()
        {
            return $"Start: {Start}, End: {End}";
        }

        public bool InRange(double value)
        {
            return value >= Start && value <= End;
        }
    }
}
