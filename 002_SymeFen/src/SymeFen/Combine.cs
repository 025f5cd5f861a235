/*
 * Settings object for combining clips from up to four folders, with pairing rules, pad direction,
 * a length choice and flags for linked file names, audio removal and ordered play. InitData clears
 * every folder and sets sequence rules, automatic direction and the longest length.
 */
namespace SymeFen
{
    public class Combine : OptionBase
    {
        public string Folder1 { get; set; }

        public string Folder2 { get; set; }

        public string Folder3 { get; set; }

        public string Folder4 { get; set; }

        public ConcatRules Rules { get; set; }

        public PadDirection Direction { get; set; }

        public LengthKind LengthKind { get; set; }

        public bool LinkFileName { get; set; }

        public bool RemoveAudio { get; set; }

        public bool OrderPlay { get; set; }

        public override void InitData()
        {
            Folder1 = Folder2 = Folder3 = Folder4 = string.Empty;
            Rules = ConcatRules.Sequence;
            Direction = PadDirection.Auto;
            LengthKind = LengthKind.Longest;
            LinkFileName = true;
            RemoveAudio = false;
            OrderPlay = false;
        }
    }
}
