namespace QUAMERA
{
    /// <summary>
    /// Base commune des drivers d'imprimante ticket : chaque driver positionne ses séquences de
    /// commande dans son constructeur, le programme les lit à travers cette classe.
    /// </summary>
    public class PrinterDriver
    {
        public string police_normal = "";
        public string DoubleHeigth_DH = "";
        public string DoubleWidth_DW = "";
        public string DoubleHeigthWidth_DWH = "";
        public string FullCut = "";
        public string PartialCut = "";
        public string NewLine = "";
        public string underline_S = "";
        public string setBlack_cmd = "";
        public string setcar_cmd = "";
        public string setRed_cmd = "";
        public string init_cmd = "";
    }
}
