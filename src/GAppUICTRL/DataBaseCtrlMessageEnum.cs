using System.Data;

namespace GAppUICTRL
{
    /// <summary>
    /// DataBaseCtrlMessageChange
    ///非同步更新 DataBase 控制訊息的方法原型
    /// </summary>
    internal delegate void DataBaseCtrlMessageChange(UiTableCtrlMessageEnum CtrlMessageIndex, long ButtonProcessCostTime);

    /// <summary>
    /// DataTableChangeSelectDelegate
    /// 更改 DataTable 選取項目方法原型
    /// 這個方法會在背景執行
    /// </summary>
    /// <param name="tableIndx">DataTable 在 DataTableArray 的索引號碼</param>
    internal delegate void DataTableChangeSelectDelegate(int tableIndx, int selectedRowCount, int totalRowCount);
}
