/*
 * Lets the user maintain ranges of ration codes, grouped by category, for cost indicators. On load
 * it runs Check造价指标定额范围表 inside one transaction helper, then gives each of the three
 * RationRangeControls the S_造价指标定额范围表 rows whose 类别 equals that control's Tag. OK saves all three
 * controls inside a second transaction helper. Check造价指标定额范围表 is public and static and writes
 * through the DbHelper passed to it; it reseeds the range table and fills 技术参数 in a standard
 * ration library.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LANBERIO;
using ObviLix.Controls;

namespace ObviLix.Maintenance
{
	public sealed partial class CalCostMarkerRationForm : Controls.BaseForm
	{
		public CalCostMarkerRationForm()
		{
			InitializeComponent();
		}

		protected override bool OnOK()
		{
			// Each control's SaveData runs while the helper is alive, and UseCommit is set only
			// after all three return; an exception skips it, shows message 1201 and returns false,
			// so base.OnOK is not reached.
			try
			{
				using (DbHelperTransHelper dbHelperTransHelper = new DbHelperTransHelper(FeeQuery.DBHelper))
				{
					this.rationRangeControl1.SaveData();
					this.rationRangeControl2.SaveData();
					this.rationRangeControl3.SaveData();
					dbHelperTransHelper.UseCommit = true;
				}
			}
			catch (Exception ex)
			{
				this.ExceptionMessageBox(1201, ex);
				return false;
			}
			return base.OnOK();
		}

		/// <summary>
		/// Takes the values as consecutive (start, end) pairs and adds one row per pair, with 类别
		/// and IID coming from column defaults set by the caller. An odd count throws
		/// IndexOutOfRangeException on the last pair.
		/// </summary>
		private static void AddNewRow(DataTable dt, params string[] strValues)
		{
			for (int i = 0; i < strValues.Length; i += 2)
			{
				DataRow dataRow = dt.NewRow();
				dataRow["起始定额编号"] = strValues[i];
				dataRow["终止定额编号"] = strValues[i + 1];
				dt.Rows.Add(dataRow);
			}
		}

		private static void Update技术参数(DataView dv, string str定额编号, decimal dValue)
		{
			// Find searches the view's sort key, so dv must be sorted by 定额编号; a code missing from
			// the view is skipped silently.
			int nIndex = dv.Find(str定额编号);
			if (nIndex != -1)
			{
				dv[nIndex]["技术参数"] = dValue;
			}
		}

		public static void Check造价指标定额范围表(DbHelper helper)
		{
			using (DataTable dataTable = new DataTable("S_造价指标定额范围表"))
			{
				helper.GetDataTable(dataTable, "Select * From S_造价指标定额范围表 Where IID=1");
				// Only a table holding a row with IID 1 is reseeded; otherwise the method returns
				// before the library update below as well.
				if (dataTable.Rows.Count == 0)
				{
					return;
				}
				helper.ExecuteNonQuery("Delete From S_造价指标定额范围表");
				dataTable.Columns["IID"].AutoIncrement = true;
				DataColumn dataColumn = dataTable.Columns["类别"];
				// Each AddNewRow call picks up the 类别 default set just before it, so the category
				// is switched between calls.
				dataColumn.DefaultValue = "管道";
				// Upper bounds end in ZZZZ so that string comparison takes in suffixed codes:
				// "TGD2-086A" sorts below "TGD2-086ZZZZ", while "TGD2-087" sorts above it.
				AddNewRow(dataTable, new string[]
				{
					"TGD2-042",
					"TGD2-086ZZZZ"
				});
				dataColumn.DefaultValue = "光缆";
				AddNewRow(dataTable, new string[]
				{
					"TXL2-017",
					"TXL2-034ZZZZ",
					"TXL2-094",
					"TXL2-108ZZZZ",
					"TXL2-160",
					"TXL2-167ZZZZ",
					"TXL2-172",
					"TXL2-183ZZZZ",
					"TXL3-176",
					"TXL3-190ZZZZ",
					"TXL4-009",
					"TXL4-016ZZZZ",
					"TXL4-046",
					"TXL4-046ZZZZ",
					"TXL4-049",
					"TXL4-051ZZZZ",
					"TXL4-058",
					"TXL4-060ZZZZ",
					"TXL4-061",
					"TXL4-061ZZZZ"
				});
				dataColumn.DefaultValue = "电缆";
				AddNewRow(dataTable, new string[]
				{
					"TXL2-035",
					"TXL2-038ZZZZ",
					"TXL3-191",
					"TXL3-195ZZZZ",
					"TXL4-017",
					"TXL4-030ZZZZ",
					"TXL4-047",
					"TXL4-048ZZZZ",
					"TXL4-052",
					"TXL4-057ZZZZ",
					"TXL4-062",
					"TXL4-063ZZZZ"
				});
				using (OleDbCommandGenerator cmd = new OleDbCommandGenerator(dataTable))
				{
					// IID is generated by the column's AutoIncrement and used as the key when the
					// rows are written through the helper's transaction.
					cmd.AutoIncField = "IID";
					cmd.SetAutoIncFieldAsPKField();
					cmd.Execute(helper.Transaction, false);
				}
			}
			object obj = helper.ExecuteScalar("Select IID From M_定额库名表 Where 名称='标准扩展定额库'");
			// Without a library named 标准扩展定额库 there is nothing to update and the method ends.
			if (obj == DBNull.Value || obj == null)
			{
				return;
			}
			DataTable libDataTable = CommonTable.GetLibDataTable(ViewEnum.标准定额, new int[]
			{
				(int)obj
			});
			// Takes the last space-separated word of 条目名称 and, when it ends in 芯, stores the
			// number before it: a name ending in " 12芯" gives 12. A word that does not parse is
			// skipped and its 技术参数 is left as it was.
			using (DataView dv = new DataView(libDataTable, "定额编号>='TXL4-049' And 定额编号<='TXL4-051ZZZZ'", "", DataViewRowState.CurrentRows))
			{
				foreach (DataRowView drv in dv)
				{
					string str名称 = drv["条目名称"].ToString().Trim();
					int nPos = str名称.LastIndexOf(' ');
					if (nPos != -1)
					{
						str名称 = str名称.Substring(nPos).Trim();
						if (str名称.EndsWith("芯"))
						{
							try
							{
								int n技术参数 = Convert.ToInt32(str名称.Substring(0, str名称.Length - 1).Trim());
								drv["技术参数"] = n技术参数;
							}
							catch
							{
							}
						}
					}
				}
			}
			// Same last-word rule, but the number is the part before ×: a last word "10×2" gives
			// 10.
			using (DataView dv = new DataView(libDataTable, "定额编号>='TXL2-035' And 定额编号<='TXL2-038ZZZZ'", "", DataViewRowState.CurrentRows))
			{
				foreach (DataRowView drv in dv)
				{
					string str名称 = drv["条目名称"].ToString().Trim();
					int nPos = str名称.LastIndexOf(' ');
					if (nPos != -1)
					{
						str名称 = str名称.Substring(nPos).Trim();
						nPos = str名称.IndexOf('×');
						if (nPos != -1)
						{
							try
							{
								int n技术参数 = Convert.ToInt32(str名称.Substring(0, nPos).Trim());
								drv["技术参数"] = n技术参数;
							}
							catch
							{
							}
						}
					}
				}
			}
			// Here the number follows the first "管道 " (three characters, hence nPos + 3) and ends
			// at 孔: "管道 4孔" gives 4.
			using (DataView dv = new DataView(libDataTable, "定额编号>='TGD2-060' And 定额编号<='TGD2-086ZZZZ'", "", DataViewRowState.CurrentRows))
			{
				foreach (DataRowView drv in dv)
				{
					string str名称 = drv["条目名称"].ToString().Trim();
					int nPos = str名称.IndexOf("管道 ");
					if (nPos != -1)
					{
						str名称 = str名称.Substring(nPos + 3).Trim();
						nPos = str名称.IndexOf('孔');
						if (nPos != -1)
						{
							try
							{
								int n技术参数 = Convert.ToInt32(str名称.Substring(0, nPos).Trim());
								drv["技术参数"] = n技术参数;
							}
							catch
							{
							}
						}
					}
				}
			}
			// Sorting by 定额编号 lets Update技术参数 use Find; these codes get fixed values rather than
			// parsed ones.
			using (DataView dv = new DataView(libDataTable, "", "定额编号", DataViewRowState.CurrentRows))
			{
				Update技术参数(dv, "TXL2-108SA08", 108m);
				Update技术参数(dv, "TXL2-108SA44", 144m);
				Update技术参数(dv, "TGD2-046", 12m);
				Update技术参数(dv, "TGD2-047", 18m);
				Update技术参数(dv, "TGD2-048", 18m);
				Update技术参数(dv, "TGD2-049", 24m);
				Update技术参数(dv, "TGD2-050", 24m);
				Update技术参数(dv, "TGD2-051", 20m);
				Update技术参数(dv, "TGD2-052", 20m);
				Update技术参数(dv, "TGD2-053", 36m);
				Update技术参数(dv, "TGD2-054", 36m);
				Update技术参数(dv, "TGD2-055", 48m);
				Update技术参数(dv, "TGD2-056", 48m);
				Update技术参数(dv, "TGD2-057", 54m);
				Update技术参数(dv, "TGD2-058", 60m);
				Update技术参数(dv, "TGD2-059", 72m);
			}
			using (OleDbCommandGenerator cmd = new OleDbCommandGenerator(libDataTable, "Z_标准定额表"))
			{
				// Rows are matched to Z_标准定额表 by 定额编号 together with 定额库ID.
				cmd.AddPKFields(new string[]
				{
					"定额编号",
					"定额库ID"
				});
				cmd.SetIgnoreFieldsFromUesedFields(new string[]
				{
					"技术参数"
				});
				cmd.Execute(helper.Transaction, false, true, false);
			}
		}

		private void CalCostMarkerRationForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				using (DbHelperTransHelper dbHelperTransHelper = new DbHelperTransHelper(FeeQuery.DBHelper))
				{
					// Check runs in the same transaction as the reads below, so the controls get
					// the reseeded rows.
					Check造价指标定额范围表(dbHelperTransHelper.DbHelper);
					RationRangeControl[] rationRangeControls = new RationRangeControl[]
					{
						this.rationRangeControl1,
						this.rationRangeControl2,
						this.rationRangeControl3
					};
					for (int i = 0; i < rationRangeControls.Length; i++)
					{
						RationRangeControl rationRangeControl = rationRangeControls[i];
						DataTable dataTable = new DataTable("S_造价指标定额范围表");
						dbHelperTransHelper.DbHelper.GetDataTable(dataTable, "Select * From S_造价指标定额范围表 Where 类别='" + rationRangeControl.Tag + "'");
						// Making the Tag the default for 类别 puts rows added in the control into
						// this control's category.
						dataTable.Columns["类别"].DefaultValue = rationRangeControl.Tag;
						rationRangeControl.DataSource = dataTable;
					}
					// Reached only when all loading succeeded; an exception skips it and shows
					// message 1202, and any control not yet reached is left without a DataSource.
					dbHelperTransHelper.UseCommit = true;
				}
			}
			catch (Exception ex)
			{
				this.ExceptionMessageBox(1202, ex);
			}
		}
	}
}
