/*
 * Finds language XML files by header name or encoding name by wrapping a MultiLanguageXmlFileList,
 * and falls back to the console output encoding when asked for "default". The constructor passes
 * the namespace, the row tag name and a language folder under the application startup folder to
 * that list. FindDirectoryTotalLanguageXmlFile must run first: it scans the folder and caches the
 * entries it builds. Until then the count is zero and the lookups have nothing loaded to search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GAppMultiLanguage
{
    class AppMultiLanguageFacade
    {
        private MultiLanguageXmlFileList gMLanguageList;
        private MultiLangBean[] gMLanguageClassList;

        public AppMultiLanguageFacade()
        {
            // Starts as an empty array rather than null, so LanguageFileCount works before any
            // scan.
            gMLanguageClassList = new MultiLangBean[0];
            gMLanguageList = new MultiLanguageXmlFileList();

            this.XmlNamesapce = "WWW.GALBENOR.COM.TW";
            this.XmlRowTagName = "MultiLanguageXML";
            // These setters write through to gMLanguageList, so that list must be created first;
            // this absolute path replaces the list's own relative default.
            this.LanguageXmlFilePath = Application.StartupPath + "\\language";
        }

        #region Public Property Area
        public string XmlNamesapce
        {
            get { return gMLanguageList.XmlNameSpace; }
            set { gMLanguageList.XmlNameSpace = value; }
        }

        public string XmlRowTagName
        {
            get { return gMLanguageList.XmlTableName; }
            set { gMLanguageList.XmlTableName = value; }
        }

        public string LanguageXmlFilePath
        {
            get { return gMLanguageList.MultiLanguageXmlFilePath; }
            set { gMLanguageList.MultiLanguageXmlFilePath = value; }
        }

        public int LanguageFileCount
        {
            get { return gMLanguageClassList.Length; }
        }
        #endregion

        #region Public Method Area
        public int FindDirectoryTotalLanguageXmlFile()
        {
            // Rescans the folder on each call and replaces the cached array. The returned count
            // includes files that failed to load.
            gMLanguageClassList = this.gMLanguageList.getMultiLanguageList();
            return gMLanguageClassList.Length;
        }

        public string SystemLanguageHeadName
        {
            get { return Console.OutputEncoding.HeaderName; }
        }

        public string SystemLanguageEncodingName
        {
            get { return Console.OutputEncoding.EncodingName; }
        }

        public string getHeadNameWithEncodingName(string encodingName)
        {
            return this.gMLanguageList.getHeadNameWithEncodingName(encodingName);
        }

        public string getLanguageXmlFileNameWithHeadName(string headName)
        {
            // An empty name returns empty without searching; "default" is replaced by the console
            // output encoding's header name, for example "utf-8" when output is UTF-8.
            if (headName == "")
                return "";
            else if (headName == "default")
                return this.gMLanguageList.getLangFileWithHeadName(this.SystemLanguageHeadName);
            else
                return this.gMLanguageList.getLangFileWithHeadName(headName);
        }

        public string getLanguageXmlFileNameWithEncodingName(string encodingName)
        {
            if (encodingName == "")
                return "";
            else if (encodingName == "default")
                return this.gMLanguageList.getLangFileWithEncodingName(this.SystemLanguageEncodingName);
            else
                return this.gMLanguageList.getLangFileWithEncodingName(encodingName);
        }

        public string[] getLanguagesEncodingNameList()
        {
            List<string> encodingNames = new List<string>();
            for (int i = 0; i < LanguageFileCount; i++)
            {
                encodingNames.Add(this.gMLanguageClassList[i].getEncodingName());
            }

            return encodingNames.ToArray();
        }
        #endregion
    }
}
