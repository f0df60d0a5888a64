/*
 * Tests the XML helpers, glyph drawing, XML requests and live events. The Add calls append flat
 * TAG elements to a string passed by ref, and the Parse calls find a value by its tag. Binary
 * values are written as two uppercase hex digits a byte, with words and longs in little-endian
 * byte order. Binary parses take a ref to a first element and a count, so they can write into the
 * middle of an array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SBXPCLib;
using Xunit;

namespace AxSBXPCLib.Tests
{
    public class XmlTests
    {
        /// <summary>
        /// Values of each kind parse back from one document; a Parse writes at most dwLen elements,
        /// and a missing tag fails.
        /// </summary>
        [Fact]
        public void BuildsAndParsesDocuments()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                Terminals.Attach(control);
                // xml starts as null, and each Add call appends to it.
                string xml = null, text = null, unicode = "Zoë 名";
                byte[] bytes = { 1, 0xAB, 0, 0xFF }, utf8 = Encoding.UTF8.GetBytes(unicode), ascii = Encoding.ASCII.GetBytes("Gate");
                ushort[] words = { 0x1234, 0xFFFF };
                int[] longs = { -1, 0x01020304 };
                Assert.True(control.XML_AddInt(ref xml, "I", -5) && control.XML_AddLong(ref xml, "L", 123456789));
                Assert.True(control.XML_AddBoolean(ref xml, "T", true) && control.XML_AddBoolean(ref xml, "F", false));
                // The string holds markup characters, so it must be escaped on write to parse back
                // unchanged.
                Assert.True(control.XML_AddString(ref xml, "S", "<Ann & \"Bob\">") && control.XML_AddBinaryByte(ref xml, "B", ref bytes[0], 4));
                Assert.True(control.XML_AddBinaryWord(ref xml, "W", ref words[0], 2) && control.XML_AddBinaryLong(ref xml, "X", ref longs[0], 2));
                Assert.True(control.XML_AddBinaryUnicode(ref xml, "U", ref unicode) && control.XML_AddBinaryByte(ref xml, "M", ref utf8[0], utf8.Length));
                Assert.True(control.XML_AddBinaryByte(ref xml, "A", ref ascii[0], ascii.Length));
                // Booleans are written as 1 and 0.
                Assert.StartsWith("<I>-5</I><L>123456789</L><T>1</T><F>0</F>", xml);
                // Word 0x1234 is written as bytes 34 12, giving "3412"; long 0x01020304 gives
                // "04030201", and -1 gives "FFFFFFFF".
                Assert.Contains("<B>01AB00FF</B><W>3412FFFF</W><X>FFFFFFFF04030201</X>", xml);
                Assert.Equal(new[] { -5, 123456789 }, new[] { control.XML_ParseInt(ref xml, "I"), control.XML_ParseLong(ref xml, "L") });
                Assert.True(control.XML_ParseBoolean(ref xml, "T") && !control.XML_ParseBoolean(ref xml, "F"));
                Assert.True(control.XML_ParseString(ref xml, "S", ref text));
                Assert.Equal("<Ann & \"Bob\">", text);
                // The bytes are refilled with 0xEE so any element the parse leaves untouched stays
                // visible.
                bytes = Enumerable.Repeat((byte)0xEE, 4).ToArray();
                words = new ushort[2];
                longs = new int[2];
                // A count of 2 writes only the first two stored bytes (01 and AB) into bytes[1]
                // and bytes[2], so both ends keep 0xEE.
                Assert.True(control.XML_ParseBinaryByte(ref xml, "B", ref bytes[1], 2) && control.XML_ParseBinaryWord(ref xml, "W", ref words[0], 2));
                Assert.True(control.XML_ParseBinaryLong(ref xml, "X", ref longs[0], 2));
                Assert.Equal(new byte[] { 0xEE, 1, 0xAB, 0xEE }, bytes);
                Assert.Equal(new ushort[] { 0x1234, 0xFFFF }, words);
                Assert.Equal(new[] { -1, 0x01020304 }, longs);
                Assert.True(control.XML_ParseBinaryUnicode(ref xml, "U", ref text, 10));
                Assert.Equal(unicode, text);
                // The UTF-8 bytes are decoded, and a count of 3 keeps three characters, giving
                // "Zoë" even though that takes four UTF-8 bytes.
                Assert.True(control.XML_ParseMultiUnicode(ref xml, "M", ref text, 3));
                Assert.Equal("Zoë", text);
                Assert.True(control.XML_ParseBinaryAnsi2Unicode(ref xml, "A", ref text, 10));
                Assert.Equal("Gate", text);
                // A missing tag makes string and binary parses fail with NoData and makes ParseInt
                // return 0.
                Assert.False(control.XML_ParseString(ref xml, "Q", ref text) || control.XML_ParseBinaryByte(ref xml, "Q", ref bytes[0], 1));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
                Assert.Equal(0, control.XML_ParseInt(ref xml, "Q"));
            }
        }

        /// <summary>
        /// Glyphs are drawn one bit a pixel, a row starting a new byte; a name glyph needs a connected terminal.
        /// </summary>
        [Fact]
        public void DrawsGlyphs()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                Terminals.Attach(control);
                string xml = null, name = "Ann";
                // A row 20 pixels wide at one bit a pixel needs 20 bits, which rounds up to 3
                // bytes, so 12 rows take 36 bytes.
                byte[] glyph = new byte[3 * 12], nameGlyph = new byte[SBXPC.NameGlyphWidth / 8 * SBXPC.NameGlyphHeight];
                // The text "Hi" is drawn at 20 by 12 pixels in the given font and stored under the
                // GLYPH tag.
                Assert.True(control.XML_AddBinaryGlyph(ref xml, "Hi", 20, 12, "Sans Serif, 9pt"));
                Assert.True(control.XML_AddBinaryNameGlyph(1, ref xml, ref name));
                // Terminal 3 is not connected, so no name glyph is drawn and nothing is appended,
                // as the length check below confirms.
                Assert.False(control.XML_AddBinaryNameGlyph(3, ref xml, ref name));
                Assert.Equal(SBXPC.NotConnected, Terminals.LastError(control));
                Assert.True(control.XML_ParseBinaryByte(ref xml, "GLYPH", ref glyph[0], glyph.Length));
                Assert.True(control.XML_ParseBinaryByte(ref xml, "NAMEGLYPH", ref nameGlyph[0], nameGlyph.Length));
                // Each byte is two hex characters, so the text between the tags is exactly twice
                // the bytes of both glyphs.
                Assert.Equal(2 * (glyph.Length + nameGlyph.Length), xml.Length - "<GLYPH></GLYPH><NAMEGLYPH></NAMEGLYPH>".Length);
                Assert.Contains(glyph, b => b != 0);
                Assert.Contains(nameGlyph, b => b != 0);
                // Byte 2 of a row covers pixels 16 to 23, most significant bit first. Pixels 20 to
                // 23 lie past the width of 20, so its low four bits must be 0.
                Assert.All(Enumerable.Range(0, 12), row => Assert.Equal(0, glyph[row * 3 + 2] & 0x0F));
            }
        }

        /// <summary>
        /// GetDeviceTime answers in the same string, SetUserName sets the name, any other request is
        /// not supported.
        /// </summary>
        [Fact]
        public void RunsGeneralOperations()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                Terminals.Attach(control);
                string request = null, name = null;
                Assert.True(control.SetDeviceTime1(1, 2024, 3, 1, 8, 30, 0));
                // GeneralOperationXML takes the terminal from the MACHINENUMBER tag, while
                // GeneralOperationXML1 takes it as an argument.
                control.XML_AddString(ref request, "REQUEST", "GetDeviceTime");
                control.XML_AddInt(ref request, "MACHINENUMBER", 1);
                // The answer is written back into the request string, from which the date fields
                // are parsed.
                Assert.True(control.GeneralOperationXML(ref request));
                Assert.Equal(new[] { 2024, 3, 1, 8, 30 }, new[] { "YEAR", "MONTH", "DAY", "HOUR", "MINUTE" }.Select(tag => control.XML_ParseInt(ref request, tag)));
                // A request written by hand has the same flat tag form that the helpers produce.
                request = "<REQUEST>SetUserName</REQUEST><ENROLLNUMBER>5</ENROLLNUMBER><NAME>Eve</NAME>";
                Assert.True(control.GeneralOperationXML1(2, ref request));
                Assert.True(control.GetUserName1(2, 5, ref name));
                Assert.Equal("Eve", name);
                // An unknown request fails with NotSupported.
                request = "<REQUEST>Reboot</REQUEST>";
                Assert.False(control.GeneralOperationXML1(2, ref request));
                Assert.Equal(SBXPC.NotSupported, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// While capture is on each verification raises OnReceiveEventXML with the control as sender;
        /// after StopEventCapture none does, and with no subscriber an event is dropped.
        /// </summary>
        [Fact]
        public void RaisesLiveEvents()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                SBXPC ocx = Terminals.Attach(control);
                int[] template = new int[SBXPC.TemplateLength];
                List<string> events = new List<string>();
                _DSBXPCEvents_OnReceiveEventXMLEventHandler handler = (sender, e) =>
                {
                    Assert.Same(control, sender);
                    events.Add(e.lpszEventXML);
                };
                // Capture starts before any handler is subscribed, so the event from the next
                // verification is dropped rather than queued.
                Assert.True(control.SetEnrollData1(2, 5, 0, 0, ref template[0], 0) && control.StartEventCapture(0, 0, 0));
                Assert.True(ocx.Verify(2, 5, 1));
                control.OnReceiveEventXML += handler;
                Assert.True(ocx.Verify(2, 5, 3));
                string xml = Assert.Single(events);
                // The single event belongs to the second verification, carrying terminal 2, user 5
                // and mode 3.
                Assert.Equal(new[] { 2, 5, 3 }, new[] { "MACHINENUMBER", "ENROLLNUMBER", "VERIFYMODE" }.Select(tag => control.XML_ParseInt(ref xml, tag)));
                // After StopEventCapture, verification still succeeds but raises no event, so the
                // list still holds one entry.
                control.StopEventCapture();
                Assert.True(ocx.Verify(2, 5, 1));
                Assert.Single(events);
            }
        }
    }
}
