using System;

namespace Renamerator
{
    /// <summary>
    /// A named match pattern and replacement, kept as one line of text.
    /// </summary>
    public class SavedExpression
    {
        public string Name { get; set; }
        public string Match { get; set; }
        public string Replace { get; set; }

        public SavedExpression()
        {
        }

        // reads back the line that ToString() gives
        public SavedExpression(string line)
        {
            string[] parts = line.Split('\t');
            Name = Uri.UnescapeDataString(parts[0]);
            Match = Uri.UnescapeDataString(parts[1]);
            Replace = Uri.UnescapeDataString(parts[2]);
        }

        // the three fields escaped, so that no tab or line break is left in them, and joined by tabs
        public override string ToString()
        {
            return Uri.EscapeDataString(Name) + "\t" + Uri.EscapeDataString(Match) + "\t" + Uri.EscapeDataString(Replace);
        }

        public override bool Equals(object obj)
        {
            return obj is SavedExpression && obj.ToString() == ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
