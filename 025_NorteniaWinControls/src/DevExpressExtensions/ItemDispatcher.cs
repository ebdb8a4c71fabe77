/*
 * Fans out the events of one DevExpress bar item to lists of callbacks. The constructor subscribes
 * to ItemClick, and also to EditValueChanged when the item is a BarEditItem. Each event hands the
 * matching list to a SafeInvoker, labelled with the item's name, and edit callbacks receive the
 * new EditValue. An optional parent item name marks the dispatcher as belonging to a child item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Nortenia.Commons.Util;

using DevExpress.XtraBars;
using Nortenia.Commons.Delegates;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class ItemDispatcher
  {
    private readonly BarItem m_item;
    private readonly List<GenericDelegate.NoArgs> m_onClickDispatchTable = new List<GenericDelegate.NoArgs>(1);
    private readonly List<Action<object>> m_onEditDispatchTable = new List<Action<object>>(1);

    private readonly SafeInvoker m_safeInvoker;
    private readonly LogHelper m_logHelper = new LogHelper(typeof(ItemDispatcher));
    private readonly TypeUtility m_typeUtility = new TypeUtility(typeof(ItemDispatcher));
    private readonly string m_parentItemName;

    public ItemDispatcher(BarItem item)
      : this(item, null)
    {
    }

    public ItemDispatcher(BarItem item, string parentItemName)
    {
      m_parentItemName = parentItemName;
      m_safeInvoker = new SafeInvoker(m_logHelper);
      m_item = item;
      // These subscriptions stay for the object's lifetime; Clear only empties the callback lists,
      // so later events dispatch to nothing until new callbacks are added.
      item.ItemClick += item_ItemClick;
      if(item is BarEditItem)
      {
        ((BarEditItem)item).EditValueChanged += item_EditValueChanged;
      }
    }

    private void item_ItemClick(object sender, ItemClickEventArgs e)
    {
      m_safeInvoker.Invoke("Click " + m_item.Name, m_onClickDispatchTable);
    }

    private void item_EditValueChanged(object sender, EventArgs e)
    {
      // When WarnIfNotType yields null, no edit callback runs.
      BarEditItem item = m_typeUtility.WarnIfNotType<BarEditItem>(sender);
      if(null == item)
      {
        return;
      }
      m_safeInvoker.Invoke("EditValueChanged - " + item.Name, m_onEditDispatchTable, item.EditValue);
    }

    public void Clear()
    {
      m_onClickDispatchTable.Clear();
      m_onEditDispatchTable.Clear();
    }

    public BarItem Item
    {
      get { return m_item; }
    }

    public void AddOnClick(GenericDelegate.NoArgs onClick)
    {
      m_onClickDispatchTable.Add(onClick);
    }

    public void AddOnEdit(Action<object> onEdit)
    {
      m_onEditDispatchTable.Add(onEdit);
    }

    public bool IsChildItem
    {
      // Null and empty parent names both count as having no parent.
      get{ return !( null == m_parentItemName || 0 == m_parentItemName.Length);}
    }

    public string ParentItemName
    {
      get
      {
        return m_parentItemName;
      }
    }
  }
}
