/*
 * Turns a language pack DLL, chosen by the shared static _languageType and loaded from the
 * Language folder under the program's base directory, into localized text by reflection.
 * GetLanguage finds the pack type whose name matches T's, creates it and lets Mapper copy its
 * properties onto a new T, falling back to an empty T on any error. GetEnum returns the
 * Description of the same-named member of the pack's ErrorEnum.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.CSharp.RuntimeBinder;

namespace Valnetor.PCsKeeper.Language
{
    /// <summary>
    /// 语言包逻辑类
    /// </summary>
    public class LanguageLogic
    {
        /// <summary>
        /// 枚举类型
        /// </summary>
        public static LanguageType _languageType = LanguageType.zh_CN;

        /// <summary>
        /// 获取多语言
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetLanguage<T>()
        {
            // Any exception from loading the pack, finding the type or copying values ends in the
            // catch below.
            try
            {
                return GetLanguageConfig<T>();
            }
            catch
            {
                // Fallback: a new T built from T's own assembly, whose auto-properties all stay
                // null.
                return (T)typeof(T).Assembly.CreateInstance(typeof(T).FullName);
            }
        }

        /// <summary>
        /// 设置枚举
        /// </summary>
        /// <param name="languageType"></param>
        public static void SetLanguage(LanguageType languageType)
        {
            
        }

        /// <summary>
        /// 获取多语言
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static T GetLanguageConfig<T>()
        {
            // Example: for zh_CN the file is Language/Valnetor.PCsKeeper.zh-CN.dll, and T
            // Valnetor.PCsKeeper.Language.Login.Controls.QRCode reduces to Login.Controls.QRCode.
            // That matches the pack type Valnetor.PCsKeeper.zh_CN.Login.Controls.QRCode, since the
            // file name uses a hyphen but the pack namespace keeps the underscore. With no match
            // this stays null and the throw below reaches GetLanguage's fallback.
            dynamic ExpandoObject = null;

            //加载语言包
            Assembly assembly = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "/Language/Valnetor.PCsKeeper." + _languageType.ToString().Replace("_", "-") + ".dll");

            //完整路径名
            string txtFullName = typeof(T).FullName.Replace("Valnetor.PCsKeeper.Language.", "");

            //轮询拿命名空间
            foreach (Type type in assembly.GetExportedTypes())
            {
                //比较命名空间
                if (type.FullName.Replace("Valnetor.PCsKeeper." + _languageType + ".", "") == txtFullName)
                {
                    //映射完全相同的类
                    ExpandoObject = Mapper<T>(assembly.CreateInstance(type.FullName));
                    break;
                }
            }

            if (ExpandoObject == null)
            {
                throw new ArgumentNullException();
            }

            //返回结果
            return (T)ExpandoObject;
        }

        /// <summary>
        /// 给当前类赋值
        /// </summary>
        /// <typeparam name="D"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        private static D Mapper<D>(dynamic s)
        {
            // D needs a public parameterless constructor; s is read only through reflection, so
            // its type need not be D.
            D t = Activator.CreateInstance<D>();

            try
            {
                foreach (PropertyInfo f in s.GetType().GetProperties())
                {
                    foreach (PropertyInfo info in typeof(D).GetProperties())
                    {
                        // Copied only when name and type both match, so a property missing from
                        // the pack or typed differently keeps its default; the names Error and
                        // Item (Item is also how indexers appear) are never copied.
                        if (info.Name == f.Name &&
                            info.PropertyType == f.PropertyType &&
                            info.Name != "Error" &&
                            info.Name != "Item")
                        {
                            info.SetValue(t, f.GetValue(s, null), null);
                            break;
                        }
                    }
                };
            }
            catch (Exception err)
            {
                throw err;
            }

            return t;
        }

        /// <summary>
        /// 错误信息获取
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string GetEnum(Enum enumValue)
        {
            //返回变量
            string txtReturn = enumValue.ToString();

             //路径
            string txtPath = AppDomain.CurrentDomain.BaseDirectory + "/Language/Valnetor.PCsKeeper." + _languageType.ToString().Replace("_", "-") + ".dll";

            //判断路径是否存在
            if (File.Exists(txtPath))
            {
                //读取程序集
                Assembly assembly = Assembly.LoadFile(txtPath);

                //类名称
                string txtName = "ErrorEnum";

                //完整路径名
                foreach (Type type in assembly.GetExportedTypes())
                {
                    // For zh_CN this matches only Valnetor.PCsKeeper.zh_CN.ErrorEnum; creating it
                    // yields the enum's zero value, used just to get the Type.
                    if (type.FullName.Replace("Valnetor.PCsKeeper." + _languageType + ".", "") == txtName)
                    {
                        //实例化类
                        Type Type = assembly.CreateInstance(type.FullName).GetType();

                        //判断类是否枚举类
                        if (Type.IsEnum)
                        {
                            //获取对象信息
                            FieldInfo fieldInfomation = Type.GetField(txtReturn);
                            if (fieldInfomation == null) return txtReturn;

                            //获取custom中描述的内容
                            object[] customs = fieldInfomation.GetCustomAttributes(typeof(DescriptionAttribute), false);

                            //返回为空，原样返回
                            if (customs == null || customs.Length == 0) return txtReturn;

                            // The lookup uses only the member name, so the caller's enum and the
                            // pack's ErrorEnum must share member names; a member without a
                            // Description returns its name unchanged.
                            DescriptionAttribute des = (DescriptionAttribute)customs[0]; //断定指定的Attribute存在
                            txtReturn = des.Description;
                            break;
                        }
                    }
                }
            }
            else
            {
                // No pack file: a message box is shown and the plain member name is returned.
                MessageBox.Show("加载语言包出错！");
            }

            return txtReturn;
        }
    }
}
