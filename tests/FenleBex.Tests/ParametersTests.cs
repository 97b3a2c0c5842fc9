using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FenleBex.Core.Brideren.DatabaseNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.ParametersNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using FenleBex.Core.Models.Parameter;
using FenleBex.Core.Repositories.Parameter;
using FenleBex.Core.Services.Interfaces;
using Xunit;

namespace FenleBex.Tests
{
    /// <summary>
    /// Live parameters: frames go through RP1210Class and ParametersClass with the shipped
    /// database, and are read back through ParameterRepository.
    /// </summary>
    public class ParametersTests
    {
        private readonly ParametersClass cParams;
        private readonly ParameterRepository repository;

        public ParametersTests()
        {
            // The shipped asset is copied, because opening the database writes its user_version.
            string szDir = AppContext.BaseDirectory;
            // Walks up from the test binaries until a folder holds
            // 001_FenleBex/Assets/database.db. If none does, GetDirectoryName reaches null and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(szDir, "001_FenleBex", "Assets", "database.db")))
            {
                szDir = Path.GetDirectoryName(szDir);
            }
            // xUnit builds a new instance per test, so each test gets its own GUID-named copy and
            // no database state is shared.
            string szDB = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            File.Copy(Path.Combine(szDir, "001_FenleBex", "Assets", "database.db"), szDB);

            GlobalsClass globals = new GlobalsClass();
            globals.cDB = new DatabaseClass();
            // Only the open connection is checked; the message and version are not used.
            globals.cDB.OpenProgramDatabase(szDB, out string szMessage, out string szVersion);
            Assert.NotNull(globals.cDB.m_dbConnection);

            cParams = new ParametersClass(ref globals);
            cParams.Initialize();

            // Every call on the proxy goes to BleServiceProxy.Invoke.
            IBleService bleService = DispatchProxy.Create<IBleService, BleServiceProxy>();
            ((BleServiceProxy)(object)bleService).Parameters = cParams;
            repository = new ParameterRepository(bleService);
        }

        /// <summary>
        /// Example: PGN 61444 is 0xF004, so the PGN bytes are 0x04, 0xF0, 0x00; the destination
        /// 0xFF follows the source.
        /// </summary>
        private void FeedJ1939(uint ulPGN, byte ucSRC, params byte[] ucData)
        {
            // RP1210 receive buffer: timestamp, PGN (LSB first), how/priority, source, destination, data
            byte[] ucRaw = new byte[] { 0, 0, 0, 1, (byte)ulPGN, (byte)(ulPGN >> 8), (byte)(ulPGN >> 16), 6, ucSRC, 0xFF }.Concat(ucData).ToArray();
            RP1210Class.ConvertRawRxJ1939MessageToJ1939Structure(0, 0, ucRaw, (short)ucRaw.Length, out RP1210Class.sJ1939Message sMsg);
            cParams.ProcessJ1939Message(sMsg);
        }

        [Fact]
        public void EngineSpeedFromPgn61444()
        {
            // SPN 190 in bytes 4-5: 0x2EE0 = 12000 * 0.125 rpm = 1500 rpm
            FeedJ1939(61444, 0, 0xF0, 0x7D, 0x7D, 0xE0, 0x2E, 0x00, 0xF0, 0x7D);

            IParameter rpm = repository.GetJ1939ParameterByPGNSPN(61444, 190);

            Assert.Equal(1500, rpm.MetricValue);
            // Engine speed has the same value and unit in both unit systems.
            Assert.Equal("1500 rpm", rpm.MetricValueString + " " + rpm.MetricUnit);
            Assert.Equal("1500 rpm", rpm.EnglishValueString + " " + rpm.EnglishUnit);
            // One frame of PGN 61444 lists only SPN 190.
            Assert.Equal(190u, ((J1939Parameter)Assert.Single(repository.GetJ1939Parameters())).SPN);
        }

        [Fact]
        public void CoolantTemperatureFromJ1587Pid110()
        {
            // MID 128, PID 110 = 200 deg F, PID 84 = 110 * 0.5 mph
            byte[] ucRaw = new byte[] { 0, 0, 0, 1, 128, 110, 200, 84, 110 };
            // One raw J1587 buffer can become several messages, so each is processed.
            RP1210Class.ConvertRawRxJ1587MessageToJ1587Structures(0, ucRaw, (short)ucRaw.Length, out RP1210Class.sJ1587Message[] sMsgs);
            foreach (RP1210Class.sJ1587Message sMsg in sMsgs)
            {
                cParams.ProcessJ1587Message(sMsg);
            }

            J1587Parameter coolant = repository.GetJ1587Parameters().OfType<J1587Parameter>().Single(p => p.PID == 110);

            Assert.Equal(128, coolant.MID);
            Assert.Equal("200 °F", coolant.EnglishValueString + " " + coolant.EnglishUnit);
            // (200 - 32) × 5 / 9 = 93.333 °C.
            Assert.Equal("93.333 °C", coolant.MetricValueString + " " + coolant.MetricUnit);
            Assert.True(cParams.TryGetPidParameter(84, out ParametersClass.PidParameter speed));
            // 110 × 0.5 = 55, compared to 3 decimal places.
            Assert.Equal(55, speed.Value, 3);
        }

        [Fact]
        public void SpnNotInDatabaseKeepsDefaultValue()
        {
            // PGN 65263 has no SPN in the database; SPN 184 of PGN 65266 comes as "not available"
            FeedJ1939(65263, 0, 0x10, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70, 0x80);
            FeedJ1939(65266, 0, 0x14, 0x00, 0xFF, 0xFF, 0x00, 0x06, 0xFF, 0xFF);

            Assert.Null(repository.GetJ1939ParameterByPGNSPN(65263, 100));
            // Looked up by PGN and SPN, a "not available" SPN still exists, holding DefaultValue.
            Assert.Equal(ParametersClass.DefaultValue, repository.GetJ1939ParameterByPGNSPN(65266, 184).EnglishValueString);
            // An engine value is not reported for it.
            Assert.False(cParams.TryGetEngineParameter(65266, 184, out _));
            // The list holds only SPNs with values, so 184 and everything of PGN 65263 are absent.
            Assert.Equal(new uint[] { 183, 185 }, repository.GetJ1939Parameters().OfType<J1939Parameter>().Select(p => p.SPN).OrderBy(s => s));
        }

        /// <summary>
        /// The BLE service as ParameterRepository sees it: only its ParametersClass.
        /// </summary>
        public class BleServiceProxy : DispatchProxy
        {
            public ParametersClass Parameters;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // get_ParametersClass is the getter of the ParametersClass property. Any other
                // member throws, so the test fails if ParameterRepository starts using more of the
                // service.
                if (targetMethod.Name == "get_ParametersClass")
                {
                    return Parameters;
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }
    }
}
