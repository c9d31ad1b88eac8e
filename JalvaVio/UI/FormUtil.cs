/*
 * Keeps a static registry of forms by string key, shared by every caller in the process. Forms are
 * looked up, created by type name through reflection, replaced, closed and removed by key. A
 * public method can also be called on a registered form by name. Lookups only hand out forms that
 * are still alive, so a key whose form was disposed behaves like a missing key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JalvaVio.UI
{
    public class FormUtil
    {
        private static Dictionary<string, Form> _formMap = new Dictionary<string, Form>();

        public static Form GetForm(string formKey)
        {
            // Returns a form only when the key exists, its value is not null, and the form is not
            // disposed. Otherwise it returns null, and the stale entry is left in place.
            if (_formMap.ContainsKey(formKey) && _formMap[formKey] != null && !_formMap[formKey].IsDisposed)
            {
                return _formMap[formKey];
            }
            return null;
        }

        /// <summary>
        /// Gets the form registered under formKey, or makes one of the named type (a form class of
        /// JalvaVio.UI, or a plain DockContent), registers it and lets an ILayout form set itself up
        /// from the key.
        /// </summary>
        public static Form GetForm(string formType, string formKey)
        {
            var form = GetForm(formKey);
            if (form != null)
                return form;
            // The type name is prefixed with this namespace, so "DIOForm" resolves to
            // JalvaVio.UI.DIOForm. The one exception is the exact name of DockContent.
            var type = formType == nameof(DockContent) ? typeof(DockContent) : Type.GetType("JalvaVio.UI." + formType);
            form = (Form)Activator.CreateInstance(type);
            // Registration comes before InitSelf, so the form can already be found under its key
            // while it sets itself up.
            AddForm(formKey, form);
            (form as ILayout)?.InitSelf(formKey);
            return form;
        }

        public static void AddForm(string formKey, Form form)
        {
            // An existing key is overwritten. The form it held before is neither closed nor
            // disposed here.
            if (!_formMap.ContainsKey(formKey))
            {
                _formMap.Add(formKey, form);
            }
            else
            {
                _formMap[formKey] = form;
            }
        }
        public static bool IsFormDispose(string formName)
        {
            if (!_formMap.ContainsKey(formName))
            {
                // An unknown key counts as not disposed.
                return false;
            }
            return _formMap[formName].IsDisposed;
        }

        public static void RemoveForm(string formName)
        {
            if (_formMap.ContainsKey(formName))
            {
                var form = _formMap[formName];
                // The entry is removed before Close, and a live form is then closed and disposed.
                _formMap.Remove(formName);

                if (form != null && !form.IsDisposed)
                {
                    form.Close();
                    form.Dispose();
                }
            }
        }

        public static void CallMethod(string formName, string methodName, object[] paras)
        {
            if (_formMap.ContainsKey(formName))
            {
                try
                {
                    var form = _formMap[formName];
                    if (form == null || form.IsDisposed)
                        return;

                    // Looks up a public method by name on the form's runtime type and invokes it
                    // with paras.
                    form.GetType().GetMethod(methodName).Invoke(form, paras);
                }
                catch (System.Exception ex)
                {
                    // Any failure, such as a missing method or an exception thrown inside the
                    // method, removes and closes the form. The innermost exception's message is
                    // shown, which unwraps the reflection wrapper around errors thrown by the
                    // method.
                    RemoveForm(formName);
                    while (ex.InnerException != null) ex = ex.InnerException;
                    MessageBox.Show(ex.Message);
                }
            }
        }

        public static string GetKey(Form form)
        {
            // A linear search that returns the first key holding this exact form reference, or
            // null if no key holds it.
            foreach (var item in _formMap)
            {
                if (item.Value == form)
                {
                    return item.Key;
                }
            }
            return null;
        }
    }
}
