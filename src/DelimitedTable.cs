/// <summary>
/// Splits delimited text into a jagged grid of string cells and serves those cells through
/// bounds-checked indexers. ParseLines builds the whole grid in one pass over the text. RowCount,
/// FirstRowWidth and both indexers only read that grid, giving 0 or null until a parse has
/// succeeded. Each row keeps as many fields as its line had, so row widths can differ.
/// </summary>
public class DelimitedTable  
{  
    /// <summary>
    /// Jagged array of parsed cells; null until a ParseLines call succeeds, and replaced as a whole
    /// by each later successful call.
    /// </summary>
    private string[][] rows;  
    [System.Runtime.CompilerServices.IndexerName("Item")]  
    public string this[int row, int column]  
    {  
        get  
        {  
            // Each failed check yields null rather than an exception; parsing never stores a null
            // cell, so null here means the position lies outside the grid.
            if (  
                rows == null  
            )  
            {  
                return null;  
            }  
            if (  
                row < 0 || column < 0  
            )  
            {  
                return null;  
            }  
            if (  
                row >= rows.Length  
            )  
            {  
                return null;  
            }  
            if (  
                rows[row] == null  
            )  
            {  
                return null;  
            }  
            // Checked against this row's own length, since rows can be ragged.
            if (  
                column >= rows[row].Length  
            )  
            {  
                return null;  
            }  
            return rows[row][column];  
        }  
    }  
    [System.Runtime.CompilerServices.IndexerName("Item")]  
    public string[] this[int row]  
    {  
        get  
        {  
            if (  
                rows == null  
            )  
            {  
                return null;  
            }  
            if (  
                row < 0  
            )  
            {  
                return null;  
            }  
            if (  
                row >= rows.Length  
            )  
            {  
                return null;  
            }  
            // Hands back the stored array itself, so a caller writing into it changes the table.
            return rows[row];  
        }  
    }  
    /// <summary>
    /// The bool result is discarded; if parsing fails, rows stays null and the table reads as
    /// empty.
    /// </summary>
    public DelimitedTable(string text, char separator = ',', char quote = '"') : this()  
    {  
        ParseLines(text, separator, quote);  
    }  
    public int RowCount  
    {  
        get  
        {  
            if (  
                rows == null  
            )  
            {  
                return 0;  
            }  
            return rows.Length;  
        }  
    }  
    public DelimitedTable()  
    {  
        rows = null;  
    }  
    /// <summary>
    /// On success the grid is replaced and true is returned; for empty text it returns false and
    /// leaves any earlier grid untouched.
    /// </summary>
    public bool ParseLines(string text, char separator = ',', char quote = '"')  
    {  
        System.Collections.Generic.List<System.Collections.Generic.List<string>> lines = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();  
        System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();  
        string cell = string.Empty;  
        // Normalizing CRLF first keeps a Windows line ending from producing two row breaks,
        // because a lone \r also ends a row below.
        text = text.Replace("\r\n", "\n");  
        bool inQuotes = false;  
        char ch;  
        string source = text;  
        for (  
            int i = 0;  
            i < source.Length;  
            i++  
        )  
        {  
            ch = source[i];  
            if (  
                separator == ch  
            )  
            {  
                if (  
                    inQuotes  
                )  
                {  
                    cell += ch;  
                }  
                else  
                {  
                    fields.Add(cell);  
                    cell = string.Empty;  
                }  
            }  
            else  
            {  
                if (  
                    quote == ch  
                )  
                {  
                    // Quote characters only flip state and are never copied, so "x""y" yields the
                    // cell xy.
                    inQuotes = !inQuotes;  
                }  
                else  
                {  
                    if (  
                        ch == '\n' || ch == '\r'  
                    )  
                    {  
                        // Line breaks inside quotes stay in the cell, letting one field span
                        // several lines.
                        if (  
                            inQuotes  
                        )  
                        {  
                            cell += ch;  
                        }  
                        else  
                        {  
                            fields.Add(cell);  
                            lines.Add(fields);  
                            fields = new System.Collections.Generic.List<string>();  
                            cell = string.Empty;  
                        }  
                    }  
                    else  
                    {  
                        cell += ch;  
                    }  
                }  
            }  
        }  
        // Flushes a final row that has no trailing newline; after a trailing newline both are
        // empty, so "a,b\n" gives one row ["a","b"], not an extra blank row.
        if (  
            cell.Length > 0 || fields.Count > 0  
        )  
        {  
            fields.Add(cell);  
            lines.Add(fields);  
        }  
        int lineCount = lines.Count;  
        if (  
            lineCount <= 0  
        )  
        {  
            return false;  
        }  
        int columnCount = lines[0].Count;  
        if (  
            columnCount <= 0  
        )  
        {  
            return false;  
        }  
        rows = new string[lineCount][];  
        for (  
            int j = 0;  
            j < lineCount;  
            j++  
        )  
        {  
            // For a,"b,c" then a newline then d, this stores rows ["a","b,c"] and ["d"].
            rows[j] = lines[j].ToArray();  
        }  
        return true;  
    }  
    public int FirstRowWidth  
    {  
        get  
        {  
            if (  
                rows == null  
            )  
            {  
                return 0;  
            }  
            // Reports row 0 only; later rows may be wider or narrower.
            if (  
                rows[0] == null  
            )  
            {  
                return 0;  
            }  
            return rows[0].Length;  
        }  
    }  
}  
