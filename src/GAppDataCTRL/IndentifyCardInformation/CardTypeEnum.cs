namespace GAppDataCTRL.IndentifyCardInformation
{
    /// <summary>
    /// Values of CardInformationManage.CardType; EmptyCard (0) means no card type is known.
    /// </summary>
    internal static class CardTypeEnum
    {
        public const int EmptyCard = 0;
    }
}
