/*
 * Holds one raw card record with its 1-based record number and a state. The BinaryData setter
 * derives the state by comparing each new array with the stored one: an empty array gives NonData,
 * a different length or any differing byte gives Modifed, and equal bytes give Normal. The state
 * can also be set directly, which PhoneCardProxy does after reading and before writing.
 */
using System;

namespace GAppDataCTRL.CardRecordDataProxy
{
    internal class PhoneCardRecordBinaryData
    {
        private byte[] gBinData;
        private int gIndex;
        private PhoneCardRecordBinaryDataState gState;

        public PhoneCardRecordBinaryData()
        {
            // Assigning an empty array through the setter leaves a new record in the NonData
            // state.
            BinaryData = new byte[0];
            gIndex = 0;
        }
        public PhoneCardRecordBinaryData(int index, byte[] binData)
        {
            Index = index;
            BinaryData = binData;
        }

        public byte[] BinaryData
        {
            get
            {
                return gBinData;
            }

            set
            {
                // On the first assignment gBinData is still null, so it is compared as empty;
                // any non-empty first value therefore counts as Modifed.
                if(gBinData == null)
                { gBinData = new byte[0]; }
                if (value == null)
                {
                    // A null value is replaced by an empty array through the setter itself, so it
                    // ends as NonData holding an empty array.
                    BinaryData = new byte[0];
                }
                else
                {
                    if (value.Length == 0)
                    {
                        gState = PhoneCardRecordBinaryDataState.NonData;
                    }
                    else if (gBinData.Length != value.Length)
                    {
                        gState = PhoneCardRecordBinaryDataState.Modifed;
                    }
                    else
                    {
                        gState = PhoneCardRecordBinaryDataState.Normal;
                        for (int c = 0; c < gBinData.Length; c++)
                        {
                            if (gBinData[c] != value[c])
                            {
                                gState = PhoneCardRecordBinaryDataState.Modifed;
                                break;
                            }
                        }
                    }
                    // The caller's array is stored by reference, not copied.
                    gBinData = value;
                }
            }
        }

        public int Index
        {
            get
            {
                return gIndex;
            }

            set
            {
                gIndex = value;
            }
        }

        public PhoneCardRecordBinaryDataState State
        {
            get
            {
                return gState;
            }

            set
            {
                gState = value;
            }
        }

        #region    属性

        /// <summary>
        /// Length and ByteCount both return the stored array's length.
        /// </summary>
        public int Length
        {
            get
            {
                return gBinData.Length;
            }
        }
        public int ByteCount
        {
            get
            {
                return gBinData.Length;
            }
        }
        #endregion
    }
}
