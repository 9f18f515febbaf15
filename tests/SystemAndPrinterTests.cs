/*
 * Checks local machine-name detection, the version string and the local address, then the command
 * strings set by two receipt-printer drivers, read through their common base class.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using MIVENIX;
using QUAMERA;
using Xunit;

namespace QUAMERA.Tests
{
    /// <summary>
    /// System info, receipt-printer command sets.
    /// </summary>
    public class SystemAndPrinterTests
    {
        [Fact]
        public void SystemInfo()
        {
            string nom = "\\\\" + Environment.MachineName.ToLower();
            // The name is passed by ref and comes back without its leading backslashes; it matches
            // here in lower case.
            Assert.True(QUAMERASystemInfo.IsLocalMachine(ref nom));
            Assert.Equal(Environment.MachineName.ToLower(), nom);
            nom = "\\\\autre-poste";
            Assert.False(QUAMERASystemInfo.IsLocalMachine(ref nom));
            nom = "\\\\";
            // A bare pair of backslashes counts as the local machine.
            Assert.True(QUAMERASystemInfo.IsLocalMachine(ref nom));

            // The version must be four dot-separated numbers.
            Assert.Matches(new Regex("^[0-9]+\\.[0-9]+\\.[0-9]+\\.[0-9]+$"), QUAMERASystemInfo.getApplicationVersion());
            IPAddress ip = QUAMERASystemInfo.getLocalIPAdress();
            // The returned address must be one of the addresses the host name resolves to.
            Assert.Contains(ip, Dns.GetHostAddresses(Dns.GetHostName()));
        }

        [Fact]
        public void PrinterDrivers_ReadThroughTheirBase()
        {
            PrinterDriver tg = new CustomTG_Driver();
            PrinterDriver odp = new PosLigneODP200_Driver();
            Assert.Equal("\x1B\\", tg.init_cmd);
            Assert.Equal("\x1C\u00C04", tg.FullCut);
            // This driver uses one sequence for both full and partial cut and leaves setcar_cmd
            // empty.
            Assert.Equal(tg.FullCut, tg.PartialCut);
            Assert.Equal("\x1B@", odp.init_cmd);
            Assert.Equal("\x1Bi", odp.FullCut);
            Assert.Equal("\x1Bm", odp.PartialCut);
            Assert.Equal("\x1BR\x01", odp.setcar_cmd);
            Assert.Equal("", tg.setcar_cmd);
            // Each driver fills in its own fields in its constructor, and the test reads them as
            // base-class fields.
            Assert.Equal("\r\n", odp.NewLine);
        }
    }
}
