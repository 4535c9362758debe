/*
 * Loads one XML file into a DataTable and uses it as a key-value table, taking the tag name from
 * column 1 of each row and its text from column 2. LoadXmlTagFile accepts the file only if its
 * first table has the expected namespace and table name. FindXmlTag, the indexer and XmlTagModify
 * then search that table, and IsFindXmlTag reports whether the last search matched. Edits stay in
 * memory until SaveXmlTagFile writes the table back.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;

namespace GAppMultiLanguage
{
    public class XmlTagList
    {
        private DataTable gXmlTagTable;
        /// <summary>
        /// Holds the result of the most recent FindXmlTag or XmlTagModify, and stays unchanged when
        /// no table is loaded.
        /// </summary>
        private Boolean gFindXmlTagState;

        public XmlTagList()
        {
            gFindXmlTagState = false;
        }

        #region Public Method Area
        public Boolean LoadXmlTagFile(String filename, String xmlNamespace, String xmlTableName)
        {
            String XmlNamespaceValue = xmlNamespace;
            String XmlTableName = xmlTableName;
            return DataTableLoadFormXmlFile(filename, XmlTableName,
                                            XmlNamespaceValue, ref this.gXmlTagTable);
        }

        public Boolean SaveXmlTagFile(String filename)
        {
            return DataTableSaveToXmlFile(filename, gXmlTagTable);
        }

        public string FindXmlTag(String TagName)
        {
            // Defaults to the tag name, so a missing tag echoes its own name. If a row has "Title"
            // in column 1 and "Hello" in column 2, this["Title"] gives "Hello", while
            // this["Other"] gives "Other" and sets IsFindXmlTag to false.
            String TagContext = TagName;
            if (this.gXmlTagTable != null)
            {
                int i = 0;
                int Count = this.gXmlTagTable.Rows.Count;

                this.gFindXmlTagState = false;
                for (i = 0; i < Count; i++)
                {
                    DataRow row = this.gXmlTagTable.Rows[i];
                    if (TagName == (String)row[1])
                    {
                        this.gFindXmlTagState = true;
                        TagContext = (String)row[2];
                        break;
                    }
                }
            }
            return TagContext;
        }

        public string this[String TagName]
        {
            get { return this.FindXmlTag(TagName); }
        }

        public void XmlTagModify(string tagName, string tagContext)
        {
            if (this.gXmlTagTable != null)
            {
                int i = 0;
                int Count = this.gXmlTagTable.Rows.Count;

                this.gFindXmlTagState = false;
                for (i = 0; i < Count; i++)
                {
                    DataRow row = this.gXmlTagTable.Rows[i];
                    // Only the first matching row changes; an unknown tag changes nothing and sets
                    // IsFindXmlTag to false.
                    if (tagName == (String)row[1])
                    {
                        this.gFindXmlTagState = true;
                        row[2] = tagContext;
                        break;
                    }
                }
            }
        }

        public Boolean IsFindXmlTag
        {
            get { return this.gFindXmlTagState; }
        }
        #endregion

        #region Private Method Area
        private Boolean DataTableLoadFormXmlFile(String Filename, String TableName, String XMLNamespace, ref DataTable gTable)
        {
            //讀取XML檔
            DataSet dataSet = new DataSet();
            Boolean Result = false;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the reader fetches no external
                // entities. Any read or parse error becomes a false result.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(Filename, settings))
                {
                    dataSet.ReadXml(reader);
                }

                //如果指定的XML檔有多個資料表,卻不知道是哪一個資料表裡的資料,則選擇第一個資料表
                if (dataSet.Tables != null && dataSet.Tables.Count > 0)
                {
                    // gTable is assigned here, before the name check, so a file that fails that
                    // check still replaces the loaded table.
                    gTable = dataSet.Tables[0];
                    Result = true;
                }
            }
            catch
            {
                Result = false;
            }

            //比對XML檔的namespace與table name
            if (Result == true)
            {
                // Both comparisons are exact and case-sensitive, so a file with a different
                // namespace or table name is rejected.
                if (gTable.Namespace == XMLNamespace
                    && gTable.TableName == TableName)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
            return Result;
        }

        private Boolean DataTableSaveToXmlFile(String Filename, DataTable gTable)
        {
            Boolean Result = false;
            try
            {
                //Set this file encoding to Unicode
                FileStream fileStream = new FileStream(Filename, FileMode.Create);
                // FileMode.Create overwrites any existing file. If no table was ever loaded, the
                // write throws, the error is caught and the method returns false.
                using (StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.Unicode))
                {
                    gTable.WriteXml(writer);
                }
                Result = true;
            }
            catch
            {
                Result = false;
            }
            return Result;
        }
        #endregion
    }
}
