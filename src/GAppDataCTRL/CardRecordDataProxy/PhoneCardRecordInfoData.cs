/*
 * Represents a decoded record as a fixed array of loosely typed components, each with its own
 * modified flag. Assigning a component's InfoData compares the new value with the stored one
 * through IsEquals, which compares only int and string values. The record's IsModifed is the OR of
 * all component flags, and its setter resets every flag at once, as PhoneCardProxy does after
 * parsing.
 */
namespace GAppDataCTRL.CardRecordDataProxy
{
    /// <summary>
    /// One field of a record. Assigning a value other than the stored one marks it modified; assigning
    /// the stored value again leaves the flag as it is.
    /// </summary>
    internal class PhoneCardRecordInfoDataComponent
    {
        private object gInfoObject;
        /// <summary>
        /// Short type name (Type.Name) of the stored value, or empty for null; IsEquals matches
        /// these names before casting.
        /// </summary>
        private string gInfoDataTypeName;

        private bool gIsModifed;

        public PhoneCardRecordInfoDataComponent()
        {
            gInfoObject = null;
            gInfoDataTypeName = "";

            gIsModifed = false;
        }

        public bool IsModifed
        {
            get
            {
                return gIsModifed;
            }
            set
            {
                gIsModifed = value;
            }
        }

        #region     属性
        public object InfoData
        {
            get
            {
                return gInfoObject;
            }

            set
            {
                // Checked before the value is stored, so it compares against the previous value.
                if (!IsEquals(value))
                { gIsModifed = true; }

                if (value == null)
                {
                    gInfoDataTypeName = "";
                }
                else
                {
                    gInfoDataTypeName = value.GetType().Name;
                }
                gInfoObject = value;
            }
        }
        #endregion

        public bool IsEquals(object infodata)
        {
            bool r = true;

            if (gInfoObject == null)
            {
                if (infodata != null)
                {
                    r = false;
                }
            }
            else
            {
                if (infodata == null)
                {
                    r = false;
                }
            }
            // Both null gives true and exactly one null gives false. Two non-null values must
            // share a type name, and only int and string are then compared. Values of any other
            // type, such as two equal longs, are never equal, so assigning one always sets the
            // modified flag.
            if (r && infodata != null)
            {
                r = false;
                if (gInfoDataTypeName == infodata.GetType().Name)
                {
                    if (gInfoDataTypeName == typeof(int).Name)
                    {
                        if ((int)gInfoObject == (int)infodata)
                        {
                            r = true;
                        }
                    }
                    else if (gInfoDataTypeName == typeof(string).Name)
                    {
                        if ((string)gInfoObject == (string)infodata)
                        {
                            r = true;
                        }
                    }
                }
            }
            return r;
        }
    }

    /// <summary>
    /// 记录信息数据类
    /// </summary>
    internal class PhoneCardRecordInfoData
    {
        private int gDataComponentCount;
        private PhoneCardRecordInfoDataComponent[] gInfoDataComponents;

        #region    属性构造
        public PhoneCardRecordInfoData()
        {
            gDataComponentCount = 0;
            gInfoDataComponents = new PhoneCardRecordInfoDataComponent[0];
        }
        public PhoneCardRecordInfoData(int InfoDataComponentCount)
        {
            gDataComponentCount = InfoDataComponentCount;
            gInfoDataComponents = new PhoneCardRecordInfoDataComponent[InfoDataComponentCount];
            for (int c = 0; c < InfoDataComponentCount; c++)
            {
                gInfoDataComponents[c] = new PhoneCardRecordInfoDataComponent();
            }
        }

        
        public PhoneCardRecordInfoDataComponent this[int InfoDataComponentIndex]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing; a record built with the
                // default constructor has no components, so every index gives null.
                if (InfoDataComponentIndex > -1 && InfoDataComponentIndex < gDataComponentCount)
                {
                    return gInfoDataComponents[InfoDataComponentIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Reads true if any component is flagged; setting it applies the value to every component.
        /// </summary>
        public bool IsModifed
        {
            get
            {
                bool r = false;
                for (int c = 0; c < gDataComponentCount; c++)
                {
                    r |= gInfoDataComponents[c].IsModifed;
                }
                return r;
            }
            set
            {
                for (int c = 0; c < gDataComponentCount; c++)
                {
                    gInfoDataComponents[c].IsModifed = value;
                }
            }
        }

        public int DataComponentCount
        {
            get
            {
                return gDataComponentCount;
            }
        }
        #endregion
    }
}
