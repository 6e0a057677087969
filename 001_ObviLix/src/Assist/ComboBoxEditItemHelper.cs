/*
 * Fills combo boxes with DataRowDataEquals items (value field + display field) from a table or
 * view, refills them when the source changes, and releases items and handlers on Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using LANBERIO;

namespace ObviLix.Assist
{
    /// <summary>
    /// Keeps each registered combo's item list in step with its data view until Dispose.
    /// </summary>
    public sealed class ComboBoxEditItemHelper : IDisposable
    {
        private sealed class Binding
        {
            public RepositoryItemComboBox Combo;
            public DataView View;
            public bool OwnView;
            public string ValueField, DisplayField;
            public ListChangedEventHandler Handler;
        }

        /// <summary>
        /// Holds one entry per Add call, so a combo added twice gets two entries and each of them
        /// refills it.
        /// </summary>
        private readonly List<Binding> m_list = new List<Binding>();

        public void Add(ComboBoxEdit comboBoxEdit, DataView dv, string strValueField, string strDisplayField)
        {
            Add(comboBoxEdit.Properties, dv, strValueField, strDisplayField, false);
        }

        public void Add(ComboBoxEdit comboBoxEdit, DataTable dt, string strValueField, string strDisplayField)
        {
            // The view made here belongs to this helper (OwnView) and is disposed in Dispose; a
            // view passed in by the caller is only unsubscribed.
            Add(comboBoxEdit.Properties, new DataView(dt), strValueField, strDisplayField, true);
        }

        public void Add(RepositoryItemComboBox comboBox, DataView dv, string strValueField, string strDisplayField)
        {
            Add(comboBox, dv, strValueField, strDisplayField, false);
        }

        public void Add(RepositoryItemComboBox comboBox, DataTable dt, string strValueField, string strDisplayField)
        {
            Add(comboBox, new DataView(dt), strValueField, strDisplayField, true);
        }

        private void Add(RepositoryItemComboBox comboBox, DataView dv, string strValueField, string strDisplayField, bool bOwnView)
        {
            Binding b = new Binding();
            b.Combo = comboBox;
            b.View = dv;
            b.OwnView = bOwnView;
            b.ValueField = strValueField;
            b.DisplayField = strDisplayField;
            // The delegate ignores the event arguments and captures b, so any list change refills
            // just this combo. It is stored so that Dispose can remove the same instance.
            b.Handler = delegate { Fill(b); };
            dv.ListChanged += b.Handler;
            m_list.Add(b);
            // The first fill happens at once; every later fill comes from the ListChanged handler.
            Fill(b);
        }

        private static void ClearItems(RepositoryItemComboBox comboBox)
        {
            // Items that are IDisposable are disposed before the list is emptied.
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                IDisposable d = comboBox.Items[i] as IDisposable;
                if (d != null)
                    d.Dispose();
            }
            comboBox.Items.Clear();
        }

        private static void Fill(Binding b)
        {
            // The value column's type code is handed to every item. A value field the table lacks
            // makes this lookup fail before the items are touched.
            TypeCode tc = Type.GetTypeCode(b.View.Table.Columns[b.ValueField].DataType);
            // Clear and refill run between BeginUpdate and EndUpdate. EndUpdate sits in finally so
            // that a failing row does not leave the item list locked.
            b.Combo.Items.BeginUpdate();
            try
            {
                b.Combo.Items.Clear();
                foreach (DataRowView drv in b.View)
                    b.Combo.Items.Add(new DataRowDataEquals(drv.Row, tc, b.ValueField, b.DisplayField));
            }
            finally
            {
                b.Combo.Items.EndUpdate();
            }
        }

        public void Dispose()
        {
            foreach (Binding b in m_list)
            {
                // Unsubscribing stops later changes to a caller's view from refilling a released
                // combo.
                b.View.ListChanged -= b.Handler;
                ClearItems(b.Combo);
                if (b.OwnView)
                    b.View.Dispose();
            }
            // Emptying the list makes a second Dispose do nothing.
            m_list.Clear();
        }
    }
}
