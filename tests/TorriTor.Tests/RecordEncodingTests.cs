/*
 * Exercises the phone-book (ADN), GSM SMS and CDMA SMS record codecs directly, with no window or
 * card. Each test builds a PhoneCardRecordBinaryData from bytes and has ParseRecord split it into
 * fields reached by index. It then edits fields, has CombinationRecord write them back into the
 * same record at a given byte length, and parses again to see the edits survive. In the phone
 * book, field 1 is the name and 2 the number; in SMS, 0 is the record index, 1 the number, 2 the
 * text, 3 a 12-digit time and 5 the status.
 */
using System;
using GAppDataCTRL.CardRecordDataProxy;
using GAppDataCTRL.CardRecordEncoding;
using Xunit;

namespace TorriTor.Tests
{
    public class RecordEncodingTests
    {
        /// <summary>
        /// Reads two hex digits per byte; a trailing odd digit is dropped, because the length is
        /// halved with integer division, so "0A1" gives the single byte 0x0A.
        /// </summary>
        static byte[] Hex(string s)
        {
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            return b;
        }

        /// <summary>
        /// All bytes 0xFF, which the ADN parser reads as blank fields.
        /// </summary>
        static byte[] Filled(int length)
        {
            byte[] b = new byte[length];
            for (int i = 0; i < length; i++) b[i] = 0xFF;
            return b;
        }

        [Fact]
        public void PhoneBookRecordParsedEditedAndCombined()
        {
            CardRecordEncodingGsmADN adn = new CardRecordEncodingGsmADN();
            // Record number 3, 29 bytes long, the same length later passed to CombinationRecord.
            PhoneCardRecordBinaryData record = new PhoneCardRecordBinaryData(3, Hex("416C696365FFFFFFFFFFFFFFFFFFFF06819021436587FFFFFFFFFFFFFF"));

            PhoneCardRecordInfoData info = adn.ParseRecord(record);
            Assert.Equal("Alice", info[1].InfoData);
            Assert.Equal("0912345678", info[2].InfoData);

            info[1].InfoData = "Alicia";
            // The same value again keeps the field changed.
            info[1].InfoData = "Alicia";
            Assert.True(info[1].IsModifed);
            // A number with a leading plus has to round-trip unchanged.
            info[2].InfoData = "+886912345678";
            adn.CombinationRecord(info, record, 29);
            PhoneCardRecordInfoData again = adn.ParseRecord(record);
            Assert.Equal("Alicia", again[1].InfoData);
            Assert.Equal("+886912345678", again[2].InfoData);
            Assert.Equal(29, record.Length);
        }

        [Fact]
        public void NamesOutsideOneHalfPageReadBack()
        {
            CardRecordEncodingGsmADN adn = new CardRecordEncodingGsmADN();
            PhoneCardRecordBinaryData record = new PhoneCardRecordBinaryData(1, Filled(29));
            PhoneCardRecordInfoData info = adn.ParseRecord(record);
            // Latin-1 letters and Hangul from the upper half-page of its block.
            foreach (string name in new[] { "Jos\u00e9", "\uac81\u00e9" })
            {
                info[1].InfoData = name;
                // The same record is rewritten on each pass, so the second name replaces the
                // first.
                adn.CombinationRecord(info, record, 29);
                Assert.Equal(name, adn.ParseRecord(record)[1].InfoData);
            }
        }

        [Fact]
        public void EmptyPhoneBookRecordGivesBlankFields()
        {
            PhoneCardRecordInfoData info = new CardRecordEncodingGsmADN().ParseRecord(new PhoneCardRecordBinaryData(1, Filled(29)));
            Assert.Equal("", info[1].InfoData);
            Assert.Equal("", info[2].InfoData);
        }

        [Fact]
        public void GsmSmsRecordParsedEditedAndCombined()
        {
            CardRecordEncodingGsmSMS sms = new CardRecordEncodingGsmSMS();
            byte[] bytes = Filled(176);
            // The 32 bytes of hex are copied over the front of a 176-byte record left at 0xFF.
            Array.Copy(Hex("010791889623000000040A81902143658700005210203040502305C8329BFD06"), bytes, 32);
            PhoneCardRecordBinaryData record = new PhoneCardRecordBinaryData(1, bytes);

            PhoneCardRecordInfoData info = sms.ParseRecord(record);
            Assert.Equal("0912345678", info[1].InfoData);
            Assert.Equal("Hello", info[2].InfoData);
            Assert.Equal("250102030405", info[3].InfoData);
            // A record as read has status 1; once written back it reads 7.
            Assert.Equal("1", info[5].InfoData);

            // 7-bit text is written with its length in characters, 11 here, as GSM 03.40 has it.
            info[2].InfoData = "Bye for now";
            sms.CombinationRecord(info, record, 176);
            // BitConverter gives dash-separated hex, so the dashes are removed before searching
            // for the written length byte and text.
            Assert.Contains("00000BC27C19647ECB41EEF71DFF", BitConverter.ToString(record.BinaryData).Replace("-", ""));
            PhoneCardRecordInfoData again = sms.ParseRecord(record);
            Assert.Equal("0912345678", again[1].InfoData);
            Assert.Equal("Bye for now", again[2].InfoData);
            // A record written back is kept as a message to be sent.
            Assert.Equal("7", again[5].InfoData);
        }

        [Fact]
        public void EmptySmsRecordIsEmptyAndBlank()
        {
            CardRecordEncodingGsmSMS sms = new CardRecordEncodingGsmSMS();
            byte[] bytes = Filled(176);
            // Only the first byte is set to zero; with that, CardRecordIsEmptyData reports the
            // record empty.
            bytes[0] = 0x00;
            PhoneCardRecordBinaryData record = new PhoneCardRecordBinaryData(2, bytes);

            Assert.True(sms.CardRecordIsEmptyData(record));
            PhoneCardRecordInfoData info = sms.ParseRecord(record);
            Assert.Equal("", info[1].InfoData);
            Assert.Equal("", info[2].InfoData);

            // A record of another length keeps its index, with blank fields.
            PhoneCardRecordInfoData shortGsm = sms.ParseRecord(new PhoneCardRecordBinaryData(3, Filled(30)));
            PhoneCardRecordInfoData shortCdma = new CardRecordEncodingCdmaSMS().ParseRecord(new PhoneCardRecordBinaryData(3, Filled(30)));
            // Both codecs give a 30-byte record its index as the integer 3 and blank text; the
            // boxed int compares equal to 3 in the object array.
            Assert.Equal(new object[] { 3, "", 3, "" }, new[] { shortGsm[0].InfoData, shortGsm[2].InfoData, shortCdma[0].InfoData, shortCdma[2].InfoData });
        }

        [Fact]
        public void LongCdmaSmsWithATimeIsCombinedAndParsed()
        {
            CardRecordEncodingCdmaSMS sms = new CardRecordEncodingCdmaSMS();
            PhoneCardRecordBinaryData record = new PhoneCardRecordBinaryData(1, new byte[255]);
            PhoneCardRecordInfoData info = sms.ParseRecord(record);
            // 110 copies of one CJK character, together with the number and time, must fit into
            // the 255-byte record and read back whole.
            string text = new string('\u4f60', 110);
            info[1].InfoData = "0912345678";
            info[2].InfoData = text;
            info[3].InfoData = "250102030405";
            info[4].InfoData = "";
            sms.CombinationRecord(info, record, 255);
            Assert.Equal(255, record.Length);
            PhoneCardRecordInfoData again = sms.ParseRecord(record);
            Assert.Equal("0912345678", again[1].InfoData);
            Assert.Equal(text, again[2].InfoData);
        }
    }
}
