/*
 * Fills the inherited PrinterDriver command strings with this printer model's control sequences
 * when constructed, leaving underline, black and red commands as empty strings.
 */
using QUAMERA;

namespace MIVENIX
{
    public class PosLigneODP200_Driver:PrinterDriver
    {
        public PosLigneODP200_Driver()
        {
            police_normal = "\x1B"+((char)33)+((char)2); //normal font
            DoubleHeigth_DH = "\x1B"+((char)33)+((char)16);
            DoubleWidth_DW = "\x1B"+((char)33)+((char)32);
            DoubleHeigthWidth_DWH ="\x1B";
            FullCut = "\x1B"+((char)105);
            PartialCut = "\x1B"+((char)109);
            NewLine = ((char)13)+"\n";
            underline_S = "";
            setBlack_cmd = "";
            // Among the optional commands, only setcar_cmd gets a sequence here.
            setcar_cmd="\x1B"+((char)82)+((char)1);
            setRed_cmd = "";
            // Carriage return plus line feed, built as above.
            init_cmd="\x1B"+((char)64);
        }
    }
}
