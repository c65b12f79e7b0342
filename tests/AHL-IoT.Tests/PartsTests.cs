/*
 * Checks the frame layout, the storage and the platform link one at a time, inside the shared
 * "program" collection so the running FrmMain and its GW command layout are at hand. Frames are
 * serialized with structToByte and parsed back with byteToStruct, and the storage and link are
 * pointed at loopback port 1 to see how each reports failure.
 */
using System;
using System.Linq;
using cn.edu.allarel.obvavel.iot.data;
using cn.edu.allarel.obvavel.iot.util;
using Xunit;

namespace AHL_IoT.Tests
{
    /// <summary>
    /// The frame layout, the storage and the platform link on their own: their rules and their
    /// failures.
    /// </summary>
    [Collection("program")]
    public class PartsTests
    {
        private readonly ProgramFixture program;

        public PartsTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void CommandFrameRoundTripsThroughItsBytes()
        {
            FrameData frame = program.Frame(ProgramFixture.Imsi1, "reserve2=-5", "batteryVolt=3.7", "longitude=113.25", "serverIP=10.0.0.1", "nodedata10=-12.5");
            byte[] bytes = frame.structToByte();
            Assert.Equal(352, bytes.Length);

            FrameData parsed = program.Main.g_commandsFrame["GW"].Clone();
            Assert.True(parsed.byteToStruct(bytes));
            Assert.Equal(frame.Parameter.Select(p => p.value), parsed.Parameter.Select(p => p.value));
            Assert.Equal(bytes, parsed.structToByte());
            // One byte short of the 352 makes byteToStruct return false.
            Assert.False(parsed.byteToStruct(bytes.Take(351).ToArray()));
        }

        [Fact]
        public void BytesAreReadLittleEndianSignedAndAsTextWithoutTrailingZeros()
        {
            FrameData frame = new FrameData();
            frame.addParameter("int_16", "a", "", "read");
            frame.addParameter("float", "b", "", "read");
            frame.addParameter("byte[4]", "c", "", "read");
            frame.addParameter("sbyte", "d", "", "read");
            frame.addParameter("uint_32", "e", "", "read");
            // Traced: FE FF is int16 -2, 00 00 C8 41 is the IEEE float 25, 41 42 00 00 is the text
            // AB with its zeros dropped, FF is sbyte -1 and 01 02 00 00 is uint32 513; the five
            // sizes add to 15, so the sixteenth byte is left over and parsing still succeeds.
            Assert.True(frame.byteToStruct(new byte[] { 0xFE, 0xFF, 0x00, 0x00, 0xC8, 0x41, 0x41, 0x42, 0x00, 0x00, 0xFF, 0x01, 0x02, 0x00, 0x00, 0x99 }));
            Assert.Equal(new[] { "-2", "25", "AB", "-1", "513" }, frame.Parameter.Select(p => p.value));
            Assert.Equal(new[] { 2, 4, 4, 1, 4 }, frame.Parameter.Select(p => p.size));
        }

        [Fact]
        public void StorageReportsFailureAsMinusOne()
        {
            Assert.Equal(-1, new SQLCommand("Server=127.0.0.1;Port=1;Database=AHL_IoT;User ID=ahl;Password=ahl;Connection Timeout=2", "Up").count());
            Assert.Equal(-1, program.Main.sQLDevice.insertFrame(program.Frame(ProgramFixture.Imsi1)));
        }

        [Fact]
        public void PlatformLinkFailsWhereNothingListens()
        {
            HCICom com = new HCICom { HCIComTarget = "127.0.0.1:1" };
            Assert.NotEqual(0, com.Init(new[] { ProgramFixture.Imsi1 }));
            Assert.NotEqual(0, com.Send(ProgramFixture.Imsi1, new byte[] { 1 }));
        }
    }
}
