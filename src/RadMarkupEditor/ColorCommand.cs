/*
 * Translates between the editor's color values and System.Drawing.Color. The Value getter parses
 * the base command's raw value, a "#RRGGBB" hex string or a decimal integer, through
 * ConvertToColor. Execute formats a Color as "#RRGGBB" before handing it to the base command.
 * Failures are shown in an error form and yield Color.Empty or false instead of throwing.
 */
using OBLARIA.App_Code;
using System;
using System.Drawing;

namespace OBLARIA.RadMarkupEditor
{
    public class ColorCommand : HtmlCommandWithValue
    {
        public ColorCommand(String command, IRadMarkupEditor editor)
            : base(command, editor)
        {
        }

        public override Object Value
        {
            get
            {
                try
                {
                    var rawValue = base.Value;
                    // A null raw value gives Color.Empty without any parsing.
                    return rawValue != null ? ConvertToColor(rawValue.ToString()) : Color.Empty;
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorForm(ex);
                    return Color.Empty;
                }
            }
        }
        public static Color ConvertToColor(string clrs)
        {
            try
            {
                int red, green, blue;
                if (clrs.StartsWith("#"))
                {
                    // The hex form keeps red in the high byte: "#FF8000" parses to 0xFF8000,
                    // giving red 255, green 128 and blue 0.
                    var hexVal = Convert.ToInt32(clrs.Substring(1), 16);
                    red = (hexVal >> 16) & 255;
                    green = (hexVal >> 8) & 255;
                    blue = hexVal & 255;
                }
                else
                {
                    // The decimal form keeps red in the lowest byte, so 255 gives pure red and
                    // 16711680 gives pure blue.
                    var intVal = Convert.ToInt32(clrs);
                    red = intVal & 255;
                    green = (intVal >> 8) & 255;
                    blue = (intVal >> 16) & 255;
                }
                return Color.FromArgb(red, green, blue);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return Color.Empty;
            }

        }
        public override Boolean Execute(Object value)
        {
            try
            {
                // A value that is not a boxed Color, null included, throws here and is caught, so
                // the method returns false.
                var color = (Color)value;
                // R 255, G 128, B 0 becomes "#FF8000", the layout the hex branch of ConvertToColor
                // reads back.
                var stringValue = String.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
                return base.Execute(stringValue);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }
    }
}
