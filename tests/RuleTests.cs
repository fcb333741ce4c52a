/*
 * Pins the conversion and storage rules under the cycle: leak fault codes to texts, unit codes to
 * labels, the tester parameter block and its float layout, parsing of tester register answers,
 * config defaults and the OK rate. Some tests reach private members through app.Call or App.Call;
 * others build ModbusTCP_28, JsonConfig or Production objects of their own on files under app.Dir,
 * so the running form's state is not touched.
 */
using System;
using System.IO;
using System.Linq;
using Bench;
using Xunit;
using Yiqi;

namespace WELNOVIA.Tests
{
    /// <summary> The rules the jobs rest on </summary>
    [Collection("app")]
    public class RuleTests
    {
        private readonly App app;

        public RuleTests(App app) => this.app = app;

        [Fact]
        public void Leak_fault_codes_become_fault_texts()
        {
            // Known fault codes give their texts, and a value that matches no code gives "--".
            Assert.Equal("超出充气上限", app.Call("LeakNG_Text", "5000.00"));
            Assert.Equal("平衡超出充气压力下限", app.Call("LeakNG_Text", "5005.5"));
            Assert.Equal("--", app.Call("LeakNG_Text", "2500.00"));
        }

        [Fact]
        public void Unit_codes_follow_their_own_tables()
        {
            // The arguments are channel then unit code; code 2 gives MPa in the pressure table but
            // mbar in the leak table.
            app.Call("SetPUnit", 2, 2);
            app.Call("SetLUnit", 2, 2);
            Assert.Equal("MPa", app.Text("lb_CH2_PressureUnit"));
            Assert.Equal("mbar", app.Text("lb_CH2_SmallLeakUnit"));
            // Code 9 gives Pa on the pressure label.
            app.Call("SetPUnit", 2, 9);
            Assert.Equal("Pa", app.Text("lb_CH2_PressureUnit"));
        }

        [Fact]
        public void Parameter_block_reads_back_through_readFloat()
        {
            yiqiParam p = new yiqiParam { fulltime = 25, relievedelay = 7, fptoplimit = 1.5f, leaklowlimit = -2.25f, evolume = 300f, punit = 3, lunit = 6 };
            ModbusTCP_28 tester = new ModbusTCP_28(4);
            int[] block = p.GetArray();
            // The block is copied into registers starting at 6; its 23 words fill registers 6 to
            // 28.
            for (int i = 0; i < block.Length; i++) tester.ArrRegister[6 + i] = (uint)block[i];
            Assert.Equal(23, block.Length);
            // fulltime lands at 6 and relievedelay at 12, with five zero words between.
            Assert.Equal(new uint[] { 25, 0, 0, 0, 0, 0, 7 }, tester.ArrRegister.Skip(6).Take(7));
            // readFloat turns a register pair back into the float's text, so 1.5 reads as "1.5";
            // the floats start at 13, 23 and 25.
            Assert.Equal("1.5", tester.readFloat(13));
            Assert.Equal("-2.25", tester.readFloat(23));
            Assert.Equal("300", tester.readFloat(25));
            // punit and lunit fill the last two words, 27 and 28.
            Assert.Equal(new uint[] { 3, 6 }, tester.ArrRegister.Skip(27).Take(2));
        }

        [Fact]
        public void Tester_writes_reach_the_addressed_coil_and_registers_in_the_read_order()
        {
            // Client of the running program for tester 4, connected to the tester server.
            ModbusTCP_28 tester = app.Client(4);
            Assert.True(App.Until(() => tester.chxclient.IsConnect));
            tester.writeCoil("256", true); // no such coil: the tester refuses it and coil 0 (start) stays off
            // Address 1099 reaches register 99, and -2 is stored as the 16-bit two's complement
            // 0xFFFE.
            tester.writeRegister(1099, -2);
            Assert.True(App.Until(() => app.Testers.Registers(4)[99] != 0));
            Assert.Equal(0xFFFE, app.Testers.Registers(4)[99]);
            Assert.False(app.Testers.Coils(4)[0]);
            // Two floats written at 1090 take four words, 90 to 93; the wait is on 93, the last of
            // them.
            tester.writeFloats(1090, new[] { 1.5f, -2.25f });
            Assert.True(App.Until(() => app.Testers.Registers(4)[93] != 0));
            Assert.Equal(1.5f, TesterGateway.ReadFloat(app.Testers.Registers(4), 90));
            Assert.Equal(-2.25f, TesterGateway.ReadFloat(app.Testers.Registers(4), 92));
        }

        [Fact]
        public void Register_answer_shorter_than_250_characters_is_ignored()
        {
            ModbusTCP_28 tester = new ModbusTCP_28(1);
            // 61 registers of four hex digits each, 244 characters, where register i holds the
            // value i.
            string data = string.Concat(Enumerable.Range(0, 61).Select(i => i.ToString("X4")));
            // "01037A" is unit 1, function 3 and 0x7A = 122 bytes; with 200 data characters the
            // answer is 206 long, under 250, so nothing is stored.
            App.Call(tester, "Slot_DataReceived", "01037A" + data.Substring(0, 200), 1);
            Assert.Equal(0u, tester.ArrRegister[1]);
            // The full 244 characters plus a four-character tail make 254, so the answer is parsed
            // and register 60 holds 60.
            App.Call(tester, "Slot_DataReceived", "01037A" + data + "ABCD", 1);
            Assert.Equal(60u, tester.ArrRegister[60]);
            // An answer from unit 2 is ignored by this tester for unit 1, even though the data
            // values differ, so register 60 keeps 60.
            App.Call(tester, "Slot_DataReceived", "02037A" + data.Replace("00", "11") + "ABCD", 1);
            Assert.Equal(60u, tester.ArrRegister[60]);
        }

        [Fact]
        public void Config_gives_defaults_for_a_missing_file_or_key_and_keeps_what_is_set()
        {
            string file = Path.Combine(app.Dir, "rules.json");
            JsonConfig config = new JsonConfig(file);
            // A missing file or key gives the default passed in.
            Assert.Equal(9600, config.GetValue<int>("baud", 9600));
            // SetValue writes to the file, so a new JsonConfig on the same path reads the values
            // back; the string "25" comes back as int 25.
            config.SetValue("5Pfulltime1", "25");
            config.SetValue("flag", true);
            JsonConfig reread = new JsonConfig(file);
            Assert.Equal(25, reread.GetValue<int>("5Pfulltime1", 0));
            Assert.True(reread.GetValue<bool>("flag", false));
            Assert.Equal("x", reread.GetValue<string>("missing", "x"));
        }

        [Fact]
        public void OK_rate_is_a_percentage_and_zero_without_parts()
        {
            Production counts = new Production(Path.Combine(app.Dir, "rate.json"));
            Assert.Equal(0, counts.GetOKRate());
            counts.AddOK();
            counts.AddOK();
            counts.AddOK();
            counts.AddNG();
            // Three OK parts out of four give 75.
            Assert.Equal(75, counts.GetOKRate());
        }
    }
}
