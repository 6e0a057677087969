/*
 * Runs Program.Start against a freshly deleted data file and checks the whole start-up. The file
 * must be created, the shared FeeQuery.DBHelper must be left open and return a value for IID 1,
 * and the form must get its Win7 helper and a single plugin of the named type. The form must also
 * have one entry per screen, in exactly this caption order.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The program's state (FeeQuery.DBHelper, CommonTable's caches) is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObviLix.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheDataFileAndCreatesTheHelperThePluginsAndOneEntryPerScreen()
        {
            string store = ToolsTests.RegistryStore;
            string file = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "Library.mdb");
            // Deleting first makes Start create the file rather than reuse one left by an earlier
            // run.
            File.Delete(file);
            try
            {
                // InterfaceHelper needs an entry assembly, and the empty program supplies one only
                // when the host lacks it.
                if (Assembly.GetEntryAssembly() == null)
                    ToolsTests.RunEmptyProgram(store);
                using (MainForm form = Program.Start())
                {
                    Assert.True(File.Exists(file));
                    Assert.Equal(ConnectionState.Open, FeeQuery.DBHelper.Connection.State);
                    Assert.NotNull(FeeQuery.DBHelper.ExecuteScalar("Select 密码 From B_密码表 Where IID=1"));
                    Assert.IsType<Win7Tools.InterfaceHelper>(form.Win7);
                    Assert.Single(form.Plugins, p => p.GetType().FullName == "RalbeVik.info.武汉.MyPlugin");
                    Assert.Equal(new[] { "定额库", "机械库", "设备库", "材料库", "仪器仪表库", "工程量清单库", "费率库", "广电费率库",
                        "管理密码", "货币汇率", "冬雨季施工增加费定额范围", "夜间施工增加费定额范围", "工程干扰费定额范围",
                        "特殊地区施工增加费定额范围", "造价指标定额范围", "新拆更扩系数", "引进工程费率库", "新建工程模板", "打开工程", "汇总" },
                        form.Entries.Select(e => e.Caption));
                }
            }
            finally
            {
                // Disposing before the delete releases the open data file, and the statics are
                // cleared so later tests start fresh.
                FeeQuery.DBHelper.Dispose();
                FeeQuery.DBHelper = null;
                File.Delete(file);
                MenuPlugin.MainForm = null;
            }
        }
    }
}
