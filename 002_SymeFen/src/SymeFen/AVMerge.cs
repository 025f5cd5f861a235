/*
 * Settings object holding two folder paths plus pairing, looping, length, count, naming,
 * audio-keeping and volume choices for an audio-to-video merge. InitData fills in the defaults:
 * sequence rules, looping on, the longest length and volume 0.5.
 */
namespace SymeFen
{
    public class AVMerge : OptionBase
    {
        public string AudioFolder { get; set; }

        public string VideoFolder { get; set; }

        public ConcatRules Rules { get; set; }

        public bool LoopMedia { get; set; }

        public LengthKind LengthKind { get; set; }

        public NumberKind NumberKind { get; set; }

        public bool LinkFileName { get; set; }

        public bool KeepAudio { get; set; }

        public double Volume { get; set; }

        public override void InitData()
        {
            AudioFolder = VideoFolder = string.Empty;
            Rules = ConcatRules.Sequence;
            LoopMedia = true;
            LengthKind = LengthKind.Longest;
            NumberKind = NumberKind.Most;
            LinkFileName = true;
            KeepAudio = false;
            Volume = 0.5;
        }
    }
}
