/*
 * Builds HTML fragments styled with Word (mso-) properties and returns them as strings for report
 * text: a highlighted single-cell line, a font-sized span and a grid table. The four-argument
 * table builder walks rows, then columns, and picks each cell's style by row parity through
 * IsEven. The two-argument overload fills in default per-cell background and text colours, then
 * delegates to the four-argument version. No state is shared, and each method returns a new string
 * for the caller to concatenate.
 */
using System;

using System.Text;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Exchange_ROI_Tool
{
    class HTMLReports
    {


        public static Boolean IsEven(Int32 intValue)
        {
            // Tests only the lowest bit, so negatives work too: -3 & 1 is 1, giving false.
            return ((intValue & 1) == 0);
        }

        /// <summary>
        /// Colours are hex digits without a leading '#', because the template adds it. Width is in
        /// hundredths of an inch, so 650 becomes 6.50in.
        /// </summary>
        public static string HighlightLine(string Line, string TextColor, string BackGroundColor, double width)
        {

            return
@"<table class=MsoTableLightShadingAccent1 border=1 cellspacing=0 cellpadding=0
 style='border-collapse:collapse;border:none;mso-border-top-alt:solid #4F81BD 1.0pt;
 mso-border-top-themecolor:accent1;mso-border-bottom-alt:solid #4F81BD 1.0pt;
 mso-border-bottom-themecolor:accent1;mso-yfti-tbllook:1184;mso-padding-alt:
 0in 5.4pt 0in 5.4pt'>
  <td width=197 valign=top style='width:" + (width / 100).ToString("#,0.00") + @"in;border:none;background:#"+BackGroundColor+@";
  mso-background-themecolor:accent1;mso-background-themetint:63;padding:0in 5.4pt 0in 5.4pt'>
  <p class=MsoNormal style='margin-bottom:0in;margin-bottom:.0001pt;line-height:
  normal;tab-stops:53.0pt;mso-yfti-cnfc:68'><b><span style='color:#" + TextColor + @";
  mso-themecolor:accent1;mso-themeshade:191'>" + Line + @"<o:p></o:p></span></b></p>
  </td>
</tr>
</table>
";

        }

        public static string CreateLine(string Line, string Font, double Size)
        {
           

            // Size is written with one decimal, so 11 becomes 11.0pt, and Font fills the
            // mso-fareast-font-family property.
            return "<span style='font-size:" + Size.ToString("#,0.0") + "pt;mso-fareast-font-family:\"" + Font + "\"'>" +
                Line + "</span>";

        }

        /// <summary>
        /// table is indexed [row, column]. colWidths needs an entry for every column, and
        /// textColors and bgColors need table's shape, or indexing throws. Unlike HighlightLine,
        /// colour strings go in as given, so they must carry their own '#'.
        /// </summary>
        public static string CreateHTMLTable(string[,] table, double[] colWidths, string[,] textColors, string[,] bgColors)
        {
            System.Text.StringBuilder Output = new System.Text.StringBuilder(
            
            @"<table class=MsoTableLightShadingAccent1 border=1 cellspacing=0 cellpadding=0
 style='border-collapse:collapse;border:solid 2.0pt;mso-border-top-alt:solid #4F81BD 1.0pt;
 mso-border-top-themecolor:accent1;mso-border-bottom-alt:solid #4F81BD 1.0pt;
 mso-border-bottom-themecolor:accent1;mso-yfti-tbllook:1184;mso-padding-alt:
 0in 5.4pt 0in 5.4pt'>
");
            for (int l = 0; l < table.GetLength(0); l++)
            {
                // The header row gets a 2.0pt bottom border, and every later row gets 1.0pt.
                string lineWidth = "1.0";

                if (l == 0)
                {
                    lineWidth = "2.0";
                }
                // Row 0 is marked as the first row. Later rows are numbered from 0, so table row 3
                // gets mso-yfti-irow:2.
                if (l == 0)
                {
                    Output.Append("<tr style='mso-yfti-irow:-1;mso-yfti-firstrow:yes'>\r\n");
                }
                else
                { Output.Append("<tr style='mso-yfti-irow:" + (l - 1).ToString() + "'>\r\n"); }


                for (int c = 0; c < table.GetLength(1); c++)
                {
                    string cell = table[l, c];
                    // A missing cell is written as empty text.
                    if (cell == null)
                    {
                        cell = "";
                    }

                    // Even rows, including the header, get blue top and bottom borders. Odd rows
                    // drop the border and take the shaded theme tint, which gives the banded look.
                    if (IsEven(l))
                    {

                        // Widths are in hundredths of an inch: 150 becomes 1.50in.
                        Output.Append(@"<td width=197 valign=top style='width:" + (colWidths[c] / 100d).ToString("#,0.00") + @"in;border-top:solid #4F81BD 1.0pt;background:" + bgColors[l, c] + @";
  mso-border-top-themecolor:accent1;border-left:solid 1.0pt;border-bottom:solid #4F81BD " + lineWidth + @"pt;
  mso-border-bottom-themecolor:accent1;border-right:solid 1.0 pt;padding:0in 5.4pt 0in 5.4pt'>
  <p class=MsoNormal style='margin-bottom:0in;margin-bottom:.0001pt;line-height:
  normal;tab-stops:53.0pt;mso-yfti-cnfc:5'><b><span style='color:" + textColors[l, c] + @";
  mso-themecolor:accent1;mso-themeshade:191'>" +
                       cell + @"<o:p></o:p></span></b></p>
  </td>
");

                    }
                    else
                    {

                        Output.Append(@"<td width=197 valign=top style='width:" + (colWidths[c] / 100d).ToString("#,0.00") + @"in;border:none;background:" + bgColors[l, c] + @";
  mso-background-themecolor:accent1;border-left:solid 1.0pt;border-right:solid 1.0 pt;mso-background-themetint:63;padding:0in 5.4pt 0in 5.4pt'>
  <p class=MsoNormal style='margin-bottom:0in;margin-bottom:.0001pt;line-height:
  normal;tab-stops:53.0pt;mso-yfti-cnfc:68'><b><span style='color:" + textColors[l, c] + @";
  mso-themecolor:accent1;mso-themeshade:191'>" +
                   cell + @"<o:p></o:p></span></b></p>
  </td>
");

                    }

                }


                // Each row is closed only after all of its columns, so every row has the same
                // number of cells.
                Output.Append("</tr>\r\n");

            }


            Output.Append("</table>\r\n");

            return Output.ToString();
        }



        /// <summary>
        /// Builds colour grids the same shape as table. Even rows get a white background and odd
        /// rows #D3DFEE. Every cell's text gets #365F91, because both branches of the second loop
        /// assign the same value.
        /// </summary>
        public static string CreateHTMLTable(string[,] table, double[] colWidths)
        {

            string[,] bgColor = new string[table.GetLength(0), table.GetLength(1)];
            for (int i = 0; i < table.GetLength(0); i++)
            {
                for (int j = 0; j < table.GetLength(1); j++)
                {
                    if(IsEven(i))
                    {
                        bgColor[i, j] = "#FFFFFF";
                    }
                    else
                    {
                        bgColor[i, j] = "#D3DFEE";
                    }
                }
            }

            string[,] fontColor = new string[table.GetLength(0), table.GetLength(1)];
            for (int i = 0; i < table.GetLength(0); i++)
            {
                for (int j = 0; j < table.GetLength(1); j++)
                {
                    if (IsEven(i))
                    {
                        fontColor[i, j] = "#365F91";
                    }
                    else
                    {
                        fontColor[i, j] = "#365F91";
                    }
                }
            }
            // The default colours already include '#', as the four-argument overload requires.
            return CreateHTMLTable(table, colWidths, fontColor, bgColor);

        }

    }
} 
