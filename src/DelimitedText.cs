/// <summary>
/// Sorts newline-separated rows by whether they contain the separator, building up results across
/// repeated SplitRows calls. Rows with it are cut into the left and right columns, rows without it
/// go to Remainder, and both kinds are counted.
/// </summary>
public class DelimitedText
{
    public string Remainder { get; private set; }

    public string LeftParts { get; private set; }

    public string RightParts { get; private set; }

    public uint UnmatchedCount { get; private set; }

    public uint MatchedCount { get; private set; }

    public void SplitRows(string input, string separator)
    {
        string[] array = input.Split(new char[]
        {
            '\n'
        });
        int i = 0;
        // The first row is handled separately so that a Remainder that starts out null gets no
        // leading newline.
        if (array[0].IndexOf(separator) == -1)
        {
            this.Remainder = this.Remainder == null ? array[0] : this.Remainder + '\n' + array[0];
            this.UnmatchedCount++;
            i++;
        }
        // Earlier calls leave these columns trimmed, so a newline is restored here to keep their
        // rows apart from the new ones.
        if (this.LeftParts != null)
        {
            this.LeftParts += '\n';
        }
        if (this.RightParts != null)
        {
            this.RightParts += '\n';
        }
        int num = array.Length;
        while (i < num)
        {
            string text = array[i];
            if (text.IndexOf(separator) == -1)
            {
                this.Remainder = this.Remainder + '\n' + text;
                this.UnmatchedCount++;
            }
            else
            {
                // Only the first two pieces are kept. For "a=1=2" with "=", left gets "a", right
                // gets "1", and "2" is dropped.
                string[] array2 = text.Split(new string[]
                {
                    separator
                }, System.StringSplitOptions.None);
                this.LeftParts = this.LeftParts + array2[0] + '\n';
                this.RightParts = this.RightParts + array2[1] + '\n';
                this.MatchedCount++;
            }
            i++;
        }
        // This removes the trailing newlines. For example, "a=1\nb=2" with "=" leaves left as
        // "a\nb" and right as "1\n2".
        if (this.LeftParts != null)
        {
            this.LeftParts = this.LeftParts.TrimEnd(new char[]
            {
                '\n'
            });
        }
        if (this.RightParts != null)
        {
            this.RightParts = this.RightParts.TrimEnd(new char[]
            {
                '\n'
            });
        }
    }
}
