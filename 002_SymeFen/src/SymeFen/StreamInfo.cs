/*
 * Describes one stream of a media file by type, index, optional title and an info text. From that
 * text it derives the file extension to use for the stream. ToString formats the info for display,
 * with the title in parentheses.
 */
using System;
using System.Linq;

namespace SymeFen
{
    public class StreamInfo
    {
        public StreamType Type { get; set; }

        public int Index { get; set; }

        public string Title { get; set; }

        public string Info { get; set; }

        public string Format
        {
            get 
            {
                if (Type == StreamType.Video)
                {
                    return string.Empty;
                }
                else if (Type == StreamType.Audio)
                {
                    if (string.IsNullOrEmpty(Info))
                    {
                        return "m4a";
                    }
                    // Checks run in order on the lower-cased text, and the first hit wins. aac and
                    // ac3 map to m4a, and so does an unknown or empty codec.
                    var info = Info.ToLower();
                    if (info.Contains("aac") || info.Contains("ac3"))
                    {
                        return "m4a";
                    }
                    else if (info.Contains("mp3"))
                    {
                        return "mp3";
                    }
                    else if (info.Contains("pcm"))
                    {
                        return "wav";
                    }
                    else if (info.Contains("flac"))
                    {
                        return "flac";
                    }
                    else if (info.Contains("vorbis"))
                    {
                        return "oga";
                    }
                    else if (info.Contains("opus"))
                    {
                        return "opus";
                    }
                    else
                    {
                        return "m4a";
                    }
                }
                else
                {
                    // Every type other than video and audio is handled as a subtitle.
                    if (string.IsNullOrEmpty(Info))
                    {
                        return "srt";
                    }
                    // The " (default)" marker is removed first, so a bare codec name followed by
                    // the marker can still match a listed subtitle extension. Text naming
                    // substation alpha becomes ass, subrip becomes srt, and anything else unlisted
                    // becomes srt.
                    var format = Info.ToLower().Replace(" (default)", string.Empty).Trim();
                    if (format.Contains("subrip"))
                    {
                        return "srt";
                    }
                    else if (format.Contains("substation alpha"))
                    {
                        return "ass";
                    }
                    else if (AppSettings.SubtitleExtensions.Contains(format))
                    {
                        return format;
                    }
                    else
                    {
                        return "srt";
                    }
                }
            }
        }

        public StreamInfo(StreamType type, int index, string info)
        {
            Type = type;
            Index = index;
            Info = info;
        }

        public StreamInfo(StreamType type, int index, string title, string info)
            : this(type, index, info)
        {
            Title = title;
        }

        public string ToString(bool index = false)
        {
            // The title is shown only when it is set and the info lacks the default marker. Index
            // mode indents the line by nine spaces.
            var title = string.IsNullOrEmpty(Title) || Info.Contains("(default)") ? string.Empty : $" ({Title})";

            return $"{(!index ? string.Empty : "         ")}{Info}{title}";
        }
    }
}
