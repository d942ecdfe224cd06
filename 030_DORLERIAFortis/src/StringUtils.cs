using System;
using System.Text;

namespace DORLERIA.Fortis
{
    public class StringUtils
    {
        /// <summary>
        /// Converts a .NET date/time format pattern into the PHP date() letters that the web
        /// scripts format with, e.g. "M/d/yyyy h:mm:ss tt" becomes "n/j/Y g:i:s A".
        /// </summary>
        public static string ConvertNetToPHP(string format)
        {
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                char c = format[i];
                int run = 1;
                while (i + run < format.Length && format[i + run] == c)
                {
                    run++;
                }

                switch (c)
                {
                    case 'y':
                        result.Append(run >= 3 ? "Y" : "y");
                        break;
                    case 'M':
                        result.Append(run >= 4 ? "F" : run == 3 ? "M" : run == 2 ? "m" : "n");
                        break;
                    case 'd':
                        result.Append(run >= 4 ? "l" : run == 3 ? "D" : run == 2 ? "d" : "j");
                        break;
                    case 'H':
                        result.Append(run >= 2 ? "H" : "G");
                        break;
                    case 'h':
                        result.Append(run >= 2 ? "h" : "g");
                        break;
                    case 'm':
                        result.Append("i");
                        break;
                    case 's':
                        result.Append("s");
                        break;
                    case 't':
                        result.Append("A");
                        break;
                    default:
                        result.Append(c, run);
                        break;
                }

                i += run;
            }

            return result.ToString();
        }
    }
}
