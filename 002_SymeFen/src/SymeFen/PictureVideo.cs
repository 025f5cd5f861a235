/*
 * Settings for building a video from a folder of pictures: output size, fill mode, frame rate,
 * bitrate, per-picture duration, motion and grouping. The output size comes from ResolutionKind
 * through WidthP and HeightP, which Resolution joins as a WxH string. Default uses the stored
 * Width and Height, and the preset kinds give fixed sizes.
 */
namespace SymeFen
{
    public class PictureVideo : OptionBase
    {
        public string PictureFolder { get; set; }

        public bool SubFolder { get; set; }

        public PictureResolutionKind ResolutionKind { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public CropKind FillMode { get; set; }

        public bool BGBokeh { get; set; }

        public bool FpsEnabled { get; set; }

        public double Fps { get; set; }

        public bool BitrateEnabled { get; set; }

        public string Bitrate { get; set; }

        public double Duration { get; set; }

        public bool Motion { get; set; }

        public double MotionDuration { get; set; }

        public bool Concat { get; set; }

        public int ConcatNumber { get; set; }

        public bool Random { get; set; }

        public string Resolution
        {
            get { return $"{WidthP}x{HeightP}"; }
        }

        public int WidthP
        {
            get
            {
                // Presets map to 640, 1280 or 1920 wide. Keep and any other kind fall through to
                // 1920.
                if (ResolutionKind == PictureResolutionKind.Default)
                {
                    return Width;
                }

                switch (ResolutionKind)
                {
                    case PictureResolutionKind.rt480p: return 640;
                    case PictureResolutionKind.rt720p: return 1280;
                    case PictureResolutionKind.rt1080p: return 1920;
                }

                return 1920;
            }
        }

        public int HeightP
        {
            get
            {
                if (ResolutionKind == PictureResolutionKind.Default)
                {
                    return Height;
                }
                else if (ResolutionKind == PictureResolutionKind.Keep)
                {
                    return 1080;
                }

                // Other kinds take their height from the enum name: rt720p loses rt and p, leaving
                // 720. A name that does not parse gives 0.
                return NumberParser.ParseInt(ResolutionKind.ToString().Replace("rt", string.Empty).Replace("p", string.Empty), 0);
            }
        }

        public override void InitData()
        {
            PictureFolder = string.Empty;
            SubFolder = true;
            ResolutionKind = PictureResolutionKind.Keep;
            Width = 1920;
            Height = 1080;
            FillMode = CropKind.Zoom;
            BGBokeh = true;
            FpsEnabled = false;
            Fps = 25;
            BitrateEnabled = false;
            Bitrate = "默认";
            Duration = 9;
            Motion = false;
            MotionDuration = 6;
            Concat = false;
            ConcatNumber = 3;
            Random = false;
        }
    }
}
