/*
 * Keeps the tooltips of form controls in step with a language tag list. SetObjToolTip records each
 * control and its XML tag name in two parallel lists and shows the tag name itself at first.
 * ChangeTooltip clears all tooltips and sets each control's text to what the current tag list
 * finds for its tag. MultiLanguageXmlTagList should therefore be assigned before ChangeTooltip is
 * called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GAppMultiLanguage;

namespace GAppUserInterface
{
    internal class FormControlObjectTooltipManage
    {
        private ToolTip gObjToolTip;
        private XmlTagList gMLanguageTagDB;

        private List<string> gObjXmlTagNameList;
        private List<Control> gObjList;

        public XmlTagList MultiLanguageXmlTagList
        {
            set
            {
                gMLanguageTagDB = value;
            }
        }

        public FormControlObjectTooltipManage()
        {
            gObjToolTip = new ToolTip();
            gMLanguageTagDB = new XmlTagList();

            gObjXmlTagNameList = new List<string>();
            gObjList = new List<Control>();
        }

        public void SetObjToolTip(Control obj, string xmlTagName)
        {
            gObjList.Add(obj);
            gObjXmlTagNameList.Add(xmlTagName);

            gObjToolTip.SetToolTip(obj, xmlTagName);
        }

        public void ChangeTooltip()
        {
            gObjToolTip.RemoveAll();

            int ObjCount = gObjList.Count;

            for (int i = 0; i < ObjCount; i++)
            {
                string sMessageBuffer = gMLanguageTagDB.FindXmlTag(gObjXmlTagNameList[i]);
                gObjToolTip.SetToolTip(gObjList[i], sMessageBuffer);
            }
        }

    }
}
