/*
 * Sets the PrinterDriver command strings for one printer model in its constructor, each built from
 * an escape byte and numeric character codes; commands given no sequence stay empty strings.
 */
using QUAMERA;

namespace MIVENIX
{
    public class CustomTG_Driver:PrinterDriver
    {
        public CustomTG_Driver()
        {
            police_normal = "\x1B"+((char)33)+((char)2); //normal font
            DoubleHeigth_DH = "\x1B"+((char)33)+((char)16);
            DoubleWidth_DW ="\x1B"+((char)33)+((char)32);
            DoubleHeigthWidth_DWH = "\x1B";
            FullCut = "\x1C"+((char)192)+((char)52);
            PartialCut = "\x1C"+((char)192)+((char)52);
            // Carriage return then line feed; the "\n" string operand makes + concatenate, whereas
            // two char operands would add as numbers.
            NewLine = ((char)13)+("\n");
            underline_S = "";
            setBlack_cmd = "";
            setcar_cmd="";
            setRed_cmd = "";
            init_cmd="\x1B"+((char)92);
        }
    }
}
