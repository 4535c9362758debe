/*
 * Checks card reset, PIN handling, phone book read and write, and GSM and CDMA SMS reads against
 * sample card images. Most tests insert a card with TestCard.Insert. Reset then builds a fresh
 * builder, requires CardResetOperation(false) to succeed and refreshes CardInformationManage,
 * whose static members the asserts read. Read selects a table type, requires CardRead to succeed
 * and returns InfoDataTable. Tests that need the GSM phone book or GSM SMS call ApduCMD.VerifyCHV
 * after the reset.
 */
using System.Data;
using System.IO;
using GAppDataCTRL.IndentifyCardInformation;
using GAppIOCTRL.GAppOperation;
using GAppUICTRL;
using Xunit;

namespace TorriTor.Tests
{
    /// <summary>
    /// The card jobs through PhoneCardDataBaseBuilder, as the window joins it, on copies of the
    /// reader stand-in's sample cards.
    /// </summary>
    public class CardReaderTests
    {
        static PhoneCardDataBaseBuilder ResetCard(string card)
        {
            TestCard.Insert(card);
            return Reset();
        }

        static PhoneCardDataBaseBuilder Reset()
        {
            PhoneCardDataBaseBuilder builder = new PhoneCardDataBaseBuilder();
            Assert.True(builder.CardResetOperation(false));
            // Runs after every successful reset; the asserts that follow read CardType,
            // CardTypeName and the PIN state from CardInformationManage's statics.
            CardInformationManage.GetCardInformation();
            return builder;
        }

        static DataTable Read(PhoneCardDataBaseBuilder builder, PhoneCardDataBaseType type)
        {
            builder.SelectPhoneCardDataTye(type);
            // Read insists on success, so a read expected to fail calls CardRead directly, as
            // PhoneBookNeedsThePin does.
            Assert.True(builder.CardRead());
            return builder.InfoDataTable;
        }

        [Fact]
        public void ResetTellsGsmFromCdmaAndFollowsChv1()
        {
            ResetCard("gsm-sim.card");
            Assert.Equal(1, CardInformationManage.CardType);
            Assert.Equal("GSM SIM Card", CardInformationManage.CardTypeName);
            Assert.True(CardInformationManage.CheckCardPINCode());

            ResetCard("cdma-ruim.card");
            Assert.Equal(2, CardInformationManage.CardType);
            Assert.Equal("CDMA R-UIM Card", CardInformationManage.CardTypeName);
            Assert.False(CardInformationManage.CheckCardPINCode());
        }

        [Fact]
        public void NoCardFailsTheReset()
        {
            // Points the card image at a file that does not exist, so the reset has no card to
            // read.
            System.Environment.SetEnvironmentVariable("TORRITOR_CARD_IMAGE", Path.Combine(Path.GetTempPath(), "no-such.card"));
            Assert.False(new PhoneCardDataBaseBuilder().CardResetOperation(false));
            Assert.Equal(CardTypeEnum.EmptyCard, CardInformationManage.CardType);
        }

        [Fact]
        public void PhoneBookNeedsThePin()
        {
            PhoneCardDataBaseBuilder builder = ResetCard("gsm-sim.card");
            builder.SelectPhoneCardDataTye(PhoneCardDataBaseType.GsmADN);
            // Without CHV1 verified, the GSM phone book cannot be read.
            Assert.False(builder.CardRead());

            // 0 is the return for a right PIN, and 90 00 is the ISO 7816 success status word the
            // card then gives.
            Assert.Equal(0, ApduCMD.VerifyCHV(1, "1234"));
            Assert.Equal(new byte[] { 0x90, 0x00 }, ApduCMD.ApduCmdStatus);
            DataTable table = Read(builder, PhoneCardDataBaseType.GsmADN);
            // All 200 records come back, empty ones included: record 5 has an empty name.
            Assert.Equal(200, table.Rows.Count);
            Assert.Equal("Alice", table.Rows[0][1]);
            Assert.Equal("0912345678", table.Rows[0][2]);
            Assert.Equal("Dave", table.Rows[3][1]);
            Assert.Equal("", table.Rows[5][1]);
        }

        [Fact]
        public void WrongPinCostsAnAttempt()
        {
            ResetCard("gsm-sim.card");
            // Three PIN attempts are left after this reset, and a wrong PIN lowers the count by
            // one.
            Assert.Equal(3, CardInformationManage.PINCodeInputTime());
            ApduCMD.VerifyCHV(1, "9999");
            Assert.Equal(new byte[] { 0x98, 0x04 }, ApduCMD.ApduCmdStatus);
            Assert.Equal(2, CardInformationManage.PINCodeInputTime());
            // A right PIN gives the attempts back.
            ApduCMD.VerifyCHV(1, "1234");
            Assert.Equal(3, CardInformationManage.PINCodeInputTime());
        }

        [Fact]
        public void EditedEntryIsWrittenToTheCard()
        {
            string image = TestCard.Insert("cdma-ruim.card");
            // The image path returned by Insert is kept so the file can be inspected after the
            // write.
            PhoneCardDataBaseBuilder builder = Reset();
            DataTable table = Read(builder, PhoneCardDataBaseType.CdmaADN);
            table.Rows[1][1] = "Bobby";
            table.Rows[1][2] = "0955666777";
            table.Rows[4][1] = "Eve";
            table.Rows[4][2] = "0933444555";
            builder.InfoDataTable = table;
            Assert.True(builder.CardWrite());

            // A new builder and reset read the card afresh, so the edits must have reached the
            // card; record 3 stays empty between the edited ones.
            table = Read(Reset(), PhoneCardDataBaseType.CdmaADN);
            Assert.Equal(new object[] { "Alice", "Bobby", "Carol", "", "Eve" }, new object[] { table.Rows[0][1], table.Rows[1][1], table.Rows[2][1], table.Rows[3][1], table.Rows[4][1] });
            Assert.Equal("0955666777", table.Rows[1][2]);
            Assert.Equal("0933444555", table.Rows[4][2]);
            // The image file is checked too, so the write reached the file on disk.
            Assert.Contains("R 5 457665", File.ReadAllText(image));
        }

        [Fact]
        public void GsmSmsRead()
        {
            PhoneCardDataBaseBuilder builder = ResetCard("gsm-sim.card");
            ApduCMD.VerifyCHV(1, "1234");
            DataTable table = Read(builder, PhoneCardDataBaseType.GsmSMS);
            // Row 0 holds an int index, then the number, text, time, service centre and a final
            // status column, all as strings.
            Assert.Equal(new object[] { 1, "0912345678", "Hello", "250102030405", "886932000000", "1" }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "0223456789", "See you soon", "3" }, new[] { table.Rows[1][1], table.Rows[1][2], table.Rows[1][5] });
            Assert.Equal(new object[] { "0987654321", "Got it", "", "5" }, new[] { table.Rows[2][1], table.Rows[2][2], table.Rows[2][3], table.Rows[2][5] });
            Assert.Equal(new object[] { "Call me", "7" }, new[] { table.Rows[3][2], table.Rows[3][5] });
            // Non-Latin text comes back as its two Unicode characters.
            Assert.Equal("\u4f60\u597d", table.Rows[4][2]);
            // An empty record gives empty text.
            Assert.Equal("", table.Rows[5][2]);
        }

        [Fact]
        public void CdmaSmsRead()
        {
            PhoneCardDataBaseBuilder builder = ResetCard("cdma-ruim.card");
            // No VerifyCHV here: this CDMA card reset with CheckCardPINCode false, and the read
            // still succeeds.
            DataTable table = Read(builder, PhoneCardDataBaseType.CdmaSMS);
            // Where the GSM row has a service centre, this CDMA row repeats the sender's number.
            Assert.Equal(new object[] { 1, "0912345678", "Hello CDMA", "250102030405", "0912345678", "1" }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Draft note", "3" }, new[] { table.Rows[1][2], table.Rows[1][5] });
            Assert.Equal(new object[] { "0987654321", "Unread one", "250304050607", "5" }, new[] { table.Rows[2][1], table.Rows[2][2], table.Rows[2][3], table.Rows[2][5] });
            Assert.Equal("", table.Rows[3][1]);
        }
    }
}
