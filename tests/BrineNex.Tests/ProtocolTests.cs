/*
 * Checks the frame codec both ways without sockets. One PDACommunication encodes as server or
 * client, and another decodes the bytes one at a time. Decode feeds every byte and returns the
 * last type other than NONE, so a frame that is rejected or changes nothing yields NONE. The
 * decoded names, values and hosts are then read from the decoder's properties.
 */
using System.Collections.Generic;
using PDALib;
using Xunit;

namespace BrineNex.Tests
{
    /// <summary>PDALib: frames built by one end decode at the other.</summary>
    public class ProtocolTests
    {
        static FrameType Decode(PDACommunication comm, byte[] frame)
        {
            // Stays NONE unless some byte completes a frame the decoder reports.
            FrameType found = FrameType.NONE;
            foreach (byte b in frame)
            {
                FrameType t = comm.AddToDecode(b);
                if (t != FrameType.NONE) found = t;
            }
            return found;
        }

        static PDACommunication Client()
        {
            PDACommunication c = new PDACommunication(DeviceType.CLIENT);
            // Reading from ENGINE makes frames from that host decode; frames from other hosts are
            // only listed.
            c.ReadDevice = "ENGINE";
            return c;
        }

        [Fact]
        public void FramesBuiltByTheEngineDecodeAtTheDisplayAndBack()
        {
            PDACommunication engine = new PDACommunication(DeviceType.SERVER);
            PDACommunication display = Client();

            Assert.Equal(FrameType.FRLSN, Decode(display, engine.CodeOutNames("ENGINE", new List<string> { "A", "B" })));
            Assert.Equal(FrameType.FRLSV, Decode(display, engine.CodeOutValues("ENGINE", new List<double> { 1.5, -2 })));
            Assert.Equal(new[] { "A", "B" }, display.InNames);
            Assert.Equal(new[] { 1.5, -2.0 }, display.InDoubles);
            // InStrings gives the numbers as text, so -2 becomes "-2".
            Assert.Equal(new[] { "1.5", "-2" }, display.InStrings);
            // The same names again are no change.
            Assert.Equal(FrameType.NONE, Decode(display, engine.CodeOutNames("ENGINE", new List<string> { "A", "B" })));

            // A single named value fills LastName and LastDouble.
            Assert.Equal(FrameType.FRRVA, Decode(display, engine.CodeFrame(FrameType.FRRVA, "ENGINE", "B", 7.25)));
            Assert.Equal("B", display.LastName);
            Assert.Equal(7.25, display.LastDouble);
            Assert.Equal(FrameType.FRRCM, Decode(display, engine.CodeFrame(FrameType.FRRCM, "ENGINE", "ls done")));
            Assert.Equal("ls done", display.LastString);

            // Noise before the '$' is skipped; the server reads type and host.
            byte[] check = display.CodeFrame(FrameType.FRCHK, "PDA1");
            // A stray byte before a frame reports nothing and does not stop the next frame from
            // decoding.
            Assert.Equal(FrameType.NONE, engine.AddToDecode((byte)'x'));
            Assert.Equal(FrameType.FRCHK, Decode(engine, check));
            Assert.Equal("PDA1", engine.LastHost);
            Assert.Equal(FrameType.FRSVA, Decode(engine, display.CodeFrame(FrameType.FRSVA, "PDA1", "B", 3.0)));
            Assert.Equal(FrameType.FRECM, Decode(engine, display.CodeFrame(FrameType.FRECM, "PDA1", "ls")));
        }

        [Fact]
        public void AFrameWithAWrongChecksumIsDropped()
        {
            PDACommunication display = Client();
            byte[] frame = display.CodeFrame(FrameType.FRRVA, "ENGINE", "A", "5");
            // The byte before the last is set to '1' if it was '0' and to '0' otherwise, so it
            // always differs from what was encoded.
            frame[frame.Length - 2] = (byte)(frame[frame.Length - 2] == (byte)'0' ? '1' : '0');

            Assert.Equal(FrameType.NONE, Decode(display, frame));
            // A rejected frame leaves LastName empty.
            Assert.Equal("", display.LastName);
            // The decoder is ready for the next good frame.
            Assert.Equal(FrameType.FRRVA, Decode(display, display.CodeFrame(FrameType.FRRVA, "ENGINE", "A", "5")));
        }

        [Fact]
        public void FramesFromAnotherHostAreListedButNotRead()
        {
            PDACommunication display = Client();

            Assert.Equal(FrameType.NONE, Decode(display, display.CodeOutNames("OTHER", new List<string> { "A" })));
            Assert.Empty(display.InNames);
            // The other host is added to AllDevices even though its names are not taken.
            Assert.Contains("OTHER", display.AllDevices);
        }

        [Fact]
        public void ValuesThatArriveBeforeTheirNamesAreDropped()
        {
            PDACommunication display = Client();
            Decode(display, display.CodeOutValues("ENGINE", new List<string> { "1", "2" }));
            // Values with no names yet are not stored.
            Assert.Empty(display.InDoubles);

            Decode(display, display.CodeOutNames("ENGINE", new List<string> { "A", "B" }));
            Decode(display, display.CodeOutValues("ENGINE", new List<string> { "1", "2", "3" }));
            // Three values for two names are not applied, so the doubles stay 0.0 rather than
            // becoming 1 and 2.
            Assert.Equal(new[] { 0.0, 0.0 }, display.InDoubles);
        }
    }
}
