/*
 * Collects static helpers for a WinForms program: Jet connection strings built from one shared
 * template, message boxes owned by Form.ActiveForm, modal dialogs created by reflection, and
 * reflective method and property access. ShowDialog and ShowDialogHasParameter follow the same
 * path. They create the form, run an optional initial handler, show the form modally and run an
 * optional end handler. Once the form exists they dispose it, and any exception on that path is
 * shown through GARLETORExceptionMessageBox and turned into DialogResult.Abort. CreateObject,
 * CheckModule, FindAuth and PrepareTable3Info consult Module1. GetSoftIndex depends on
 * m_pThisObject holding an object with a public GetSoftIndex method.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Data;
using System.Drawing.Imaging;

namespace LANBERIO.CommonTools
{
    /// <summary>
    /// 工具函数，主要包括消息框、模式对话框、反射调用和 Access 连接字符串等操作，函数说明请参见各函数定义前的备注：
    /// </summary>
    public sealed partial class Utility
    {
        /// <summary>
        /// Access连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetJetConnectionString(string strJetFileName)
        {
            string strPWD = "";

            if (strPWD == null)
            {
                strPWD = "";
            }

            // The file name fills placeholder {0} (Data Source) and the password fills {1} (Jet
            // OLEDB:Database Password) of m_strJetConnectionString.
            return String.Format(m_strJetConnectionString, strJetFileName, strPWD);
        }


        /// <summary>
        /// Access连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetJetConnectionString(string strJetFileName, string strPWD)
        {
            // A null password is replaced by an empty string, so callers may pass null for an
            // unprotected database; for example ("a.mdb", null) yields the same string as the
            // one-argument overload.
            if (strPWD == null)
            {
                strPWD = "";
            }

            return String.Format(m_strJetConnectionString, strJetFileName, strPWD);
        }

        #region Old

        // -----------message box -----------Begin

        /// <summary>
        /// 检查数据表是否已被修改
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool IsDataTableModified(DataTable dt)
        {
            // Forwards to Module1.IsDataTableModified; the answer comes entirely from there.
            return Module1.IsDataTableModified(dt);
        }


        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public static DialogResult GARLETORMessageBox(string text, string caption)
        {
            // Every GARLETOR message box uses Form.ActiveForm as owner, so the box is modal to
            // whichever form of this application is active at the moment of the call.
            return MessageBox.Show(Form.ActiveForm, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public static DialogResult GARLETORMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(Form.ActiveForm, text, caption, buttons, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static DialogResult GARLETORMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Only overload that lets the caller choose the icon; the other text-and-caption
            // overloads fix it to Asterisk.
            return MessageBox.Show(Form.ActiveForm, text, caption, buttons, icon);
        }

        /// <summary>
        /// 以提示形式显示信息
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DialogResult GARLETORAlertMessageBox(string text)
        {
            // Fixed caption 提示 with a single OK button and the Asterisk icon.
            return MessageBox.Show(Form.ActiveForm, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 以警告形式显示信息
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DialogResult GARLETORWaringMessageBox(string text)
        {
            // Fixed caption 错误 with a single OK button and the Warning icon.
            return MessageBox.Show(Form.ActiveForm, text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 显示异常信息
        /// </summary>
        /// <param name="ee"></param>
        /// <returns></returns>
        public static DialogResult GARLETORExceptionMessageBox(Exception ee)
        {
            // Shows only ee.Message, not the stack trace or inner exceptions, under caption 错误
            // with the Asterisk icon; ShowDialog and ShowDialogHasParameter report their failures
            // through here, and ee must not be null.
            return MessageBox.Show(Form.ActiveForm, ee.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 检查当前CommonTools.dll是否能运行，必须要alllink.dll配合，否则无法运行
        /// </summary>
        /// <returns></returns>
        public unsafe static bool CheckModule()
        {
            // Returns whatever Module1.GetModule reports; the two Module1.GetWindowLong calls run
            // first, in this order.
            object[] pArray = new object[] { Module1.GetWindowLong(Module1.vh) };
            Module1.GetWindowLong(67895);
            return Module1.GetModule();
        }

        /// <summary>
        /// 用户登出
        /// </summary>
        /// <returns></returns>
        public static bool LogOut()
        {
            // Has no side effects and returns true on every call.
            return true;
        }

        /// <summary>
        /// 检查是否验证成功
        /// </summary>
        public static bool FindAuth
        {
            get
            {
                // Reads Module1.g_bCheckedOK on every access; nothing is cached here.
                return Module1.g_bCheckedOK;
            }
        }

        public static string GetSoftIndex(int nIndex)
        {
            // nIndex is boxed into the argument array so reflection can pick a public static or
            // instance GetSoftIndex taking an int on the runtime type of m_pThisObject.
            object[] oParams = new object[] { nIndex };
            // m_pThisObject must be set before this is called; if it is null, GetType throws
            // NullReferenceException.
            object pThis = m_pThisObject;
            // The as-cast yields null instead of throwing when the invoked method returns null or
            // a non-string.
            return pThis.GetType().InvokeMember("GetSoftIndex", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public, null, pThis, oParams) as string;
        }
        /// <summary>
        /// 初始化窗口事件处理程序，窗口初始化时调用
        /// </summary>
        /// <param name="form"></param>
        public delegate void InitialFormEventHandler(Form form);
        /// <summary>
        /// 窗口事件处理程序，关闭窗口时调用
        /// </summary>
        /// <param name="form"></param>
        /// <param name="result"></param>
        public delegate void EndFormEventHandler(Form form, DialogResult result);

        /// <summary>
        /// 验证基础数据
        /// </summary>
        /// <returns></returns>
        public static void PrepareTable3Info(object pObject)
        {
            // Returns normally unless Module1.GetSoftBaseInfoForTable3A returns 0, in which case a
            // plain Exception is thrown for the caller to handle.
            if (Module1.GetSoftBaseInfoForTable3A() == 0)
            {
                throw new Exception("无法做某些表!");
            }
        }
        /// <summary>
        /// 创建指定类型的对象
        /// </summary>
        /// <returns></returns>
        public static object InitialData(Type type)
        {
            // Passing null as the argument array makes CreateObject select the type's public
            // parameterless constructor.
            return Utility.CreateObject(type, null);
        }

        public unsafe static object CreateObject(Type type, params object[] @params)
        {
            // arguments wraps a Module1.GetWindowLong result and is only ever used as the
            // activation attributes of the new instance.
            object[] arguments = new object[] { Module1.GetWindowLong(Module1.vh) };
            // targetArray is that array when Module1.GetWindowLong(0x4ff6) is greater than 0x2d1,
            // and null otherwise, in which case no activation attributes are applied.
            object[] targetArray = (Module1.GetWindowLong(0x4ff6) > 0x2d1) ? arguments : null;
            // The type is looked up case-sensitively by full name in its own assembly, and a
            // public instance constructor is chosen to match the types of @params; if none
            // matches, CreateInstance throws MissingMethodException.
            return type.Assembly.CreateInstance(type.FullName, false, BindingFlags.Public | BindingFlags.Instance, null, @params, null, targetArray);
        }

        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        /// <param name="handlerInitial"></param>
        /// <param name="handlerEnd"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(IWin32Window owner, Type type, InitialFormEventHandler handlerInitial, EndFormEventHandler handlerEnd)
        {
            // form starts as null so the finally block can tell whether creation succeeded before
            // disposing it.
            Form form = null;
            try
            {
                // 如果 type 类型不是 Form 则这里会抛出异常
                form = (Form)type.Assembly.CreateInstance(type.FullName);
                // The initial handler runs after construction but before the form is shown, so it
                // can set controls or properties that ShowDialog will then display.
                if (handlerInitial != null)
                {
                    handlerInitial(form);
                }
                // Blocks until the dialog closes; owner is chosen by the caller and need not be
                // the active form used by the message boxes.
                DialogResult result = form.ShowDialog(owner);
                if (handlerEnd != null)
                {
                    // The end handler runs while the form is still alive, so it must copy out any
                    // values it needs, because the finally block disposes the form right after.
                    handlerEnd(form, result);
                }
                return result;
            }
            catch (Exception ee)
            {
                // Any failure, including an InvalidCastException from a non-Form type or an
                // exception thrown by either handler, is shown to the user instead of propagating,
                // and control falls through to the Abort return.
                GARLETORExceptionMessageBox(ee);
            }
            finally
            {
                if (form != null)
                {
                    // Runs on success and failure alike, after result has been read, so the caller
                    // never receives a live form.
                    form.Dispose();
                }
            }
            // Reached only after a caught exception; a dialog that itself closes with Abort looks
            // the same to the caller.
            return DialogResult.Abort;
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        /// <param name="handlerInitial"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(IWin32Window owner, Type type, InitialFormEventHandler handlerInitial)
        {
            return ShowDialog(owner, type, handlerInitial, null);
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        /// <param name="handlerEnd"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(IWin32Window owner, Type type, EndFormEventHandler handlerEnd)
        {
            return ShowDialog(owner, type, null, handlerEnd);
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(IWin32Window owner, Type type)
        {
            // The short overloads pass null for the handlers they omit, and the main overload
            // skips null handlers.
            return ShowDialog(owner, type, null, null);
        }

        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner">窗口的所有者</param>
        /// <param name="type">窗口类型</param>
        /// <param name="handlerInitial">初始化窗口事件处理程序，窗口初始化时调用</param>
        /// <param name="handlerEnd">窗口事件处理程序，关闭窗口时调用</param>
        /// <param name="params">参数表</param>
        /// <returns>对话框结果</returns>
        public static DialogResult ShowDialogHasParameter(IWin32Window owner, Type type,
            InitialFormEventHandler handlerInitial, EndFormEventHandler handlerEnd, params object[] @params)
        {
            Form form = null;
            try
            {
                // Unlike ShowDialog, the form is built through CreateObject, so @params select the
                // constructor and the Module1-dependent activation attributes apply.
                form = (Form)Utility.CreateObject(type, @params);
                if (handlerInitial != null)
                {
                    handlerInitial(form);
                }
                DialogResult result = form.ShowDialog(owner);
                if (handlerEnd != null)
                {
                    handlerEnd(form, result);
                }
                return result;
            }
            catch (Exception ee)
            {
                // Handled as in ShowDialog: the message is shown and Abort is returned instead of
                // rethrowing, including the MissingMethodException raised when no constructor
                // matches @params.
                GARLETORExceptionMessageBox(ee);
            }
            finally
            {
                if (form != null)
                {
                    form.Dispose();
                }
            }
            return DialogResult.Abort;
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        /// <param name="handlerEnd"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        public static DialogResult ShowDialogHasParameter(IWin32Window owner, Type type, EndFormEventHandler handlerEnd, params object[] @params)
        {
            return ShowDialogHasParameter(owner, type, null, handlerEnd, @params);
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        /// <param name="handlerInitial"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        public static DialogResult ShowDialogHasParameter(IWin32Window owner, Type type, InitialFormEventHandler handlerInitial, params object[] @params)
        {
            return ShowDialogHasParameter(owner, type, handlerInitial, null, @params);
        }
        /// <summary>
        /// 在当前活动窗口显示模式对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="type"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        public static DialogResult ShowDialogHasParameter(IWin32Window owner, Type type, params object[] @params)
        {
            // With no extra arguments @params is an empty array, which selects the parameterless
            // constructor.
            return ShowDialogHasParameter(owner, type, null, null, @params);
        }
        /// <summary>
        /// 执行方法
        /// </summary>
        /// <param name="obj">类对象</param>
        /// <param name="strMethod">方法名</param>
        /// <param name="params">参数表</param>
        public static object RunMethod(object obj, string strMethod, params object[] @params)
        {
            // InvokeMember searches public static and instance methods by name and argument types.
            // A non-public method is not found and raises MissingMethodException. A void method
            // returns null, and exceptions thrown inside the method arrive wrapped in
            // TargetInvocationException.
            return obj.GetType().InvokeMember(strMethod, BindingFlags.Static | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, obj, @params);
        }

        /// <summary>
        /// 获取属性值（静态属性）
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="strProperty">属性名</param>
        public static object GetProperty(Type type, string strProperty)
        {
            // A null target works only for a static property, and an instance property throws
            // TargetException; if no public property has that name, GetProperty returns null and
            // the call throws NullReferenceException.
            return type.GetProperty(strProperty).GetValue(null, BindingFlags.Static | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, null, null);
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="obj">类对象</param>
        /// <param name="strProperty">属性名</param>
        public static object GetProperty(object obj, string strProperty)
        {
            // The lookup uses the runtime type of obj, so properties declared on a derived type
            // are found even when the caller holds a base-typed reference.
            return obj.GetType().GetProperty(strProperty).GetValue(obj, BindingFlags.Static | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, null, null);
        }

        /// <summary>
        /// 设置属性值（静态属性）
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="strProperty">属性名</param>
        /// <param name="value">属性值</param>
        public static void SetProperty(Type type, string strProperty, object value)
        {
            // The property must be static and have a setter, and value must be assignable to its
            // type; otherwise SetValue throws.
            type.GetProperty(strProperty).SetValue(null, value, BindingFlags.Static | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, null, null);
        }
        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="obj">类对象</param>
        /// <param name="strProperty">属性名</param>
        /// <param name="value">属性值</param>
        public static void SetProperty(object obj, string strProperty, object value)
        {
            obj.GetType().GetProperty(strProperty).SetValue(obj, value, BindingFlags.Static | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, null, null);
        }



        /// <summary>
        /// Template with two placeholders, {0} for the database file path and {1} for the database
        /// password, filled by both GetJetConnectionString overloads.
        /// </summary>
        private static string m_strJetConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=;User ID=Admin;Data Source={0};Mode=Share Deny None;Extended Properties=;" +
            "Jet OLEDB:System database=;Jet OLEDB:Registry Path=;Jet OLEDB:Database Password={1};" +
            "Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;" +
            "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=;" +
            "Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;" +
            "Jet OLEDB:Don't Copy Locale on Compact=False;" +
            "Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";



        #region pdf
        /// <summary>
        /// Target object for the reflective call in GetSoftIndex; it must hold an object with a
        /// public GetSoftIndex method before that is used.
        /// </summary>
        private static object m_pThisObject;
        public static uint MarkMessage
        {
            get { return 0x4a; }
        }
        #endregion

        /// <summary>
        /// PNG 按透明度处理边框
        /// </summary>
        /// <param name="img"></param>
        /// <param name="form"></param>
        public static void SetPNGRegionToForm(Bitmap img, System.Windows.Forms.Form form)
        {
            // Forwards to the three-argument overload with 255 as its third argument.
            SetPNGRegionToForm(img, form, 255);
        }



        #endregion

        public static void JustDoIt20081121()
        {
        }

    }

}
