/*
 * Lets a designer property grid edit a MyDropDownList's item collection through a modal dialog.
 * EditValue copies the current items into an HtmlDropDownListItemsEditorUi and shows it, returning
 * the dialog's items only on OK.
 */
using System;
using System.ComponentModel;
using Ixdenex.gui.Controls.MyDropDownList; 
using System.Windows.Forms;
using System.Security.Permissions;

namespace Ixdenex.gui.Controls.MyDropDownList 
{
    public class HtmlDropDownListItemsEditor : System.Drawing.Design.UITypeEditor 
    { 
       [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted=true)]
       public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
        { 
            // Shows that this UITypeEditor has a modal edit style. 
            return System.Drawing.Design.UITypeEditorEditStyle.Modal; 
        }

        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted=true)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
        {
            object returnResult = value;
            // The edited component must be a MyDropDownList; a null context throws
            // NullReferenceException and another owner type throws InvalidCastException.
            MyDropDownList items = (MyDropDownList)context.Instance;

            // The dialog gets the owner's ImageList and BaseHref; the using block disposes it once
            // its result has been read.
            using(HtmlDropDownListItemsEditorUi editorUi = new HtmlDropDownListItemsEditorUi(items.ImageList, items.BaseHref)) 
            { 
                // add the item collection to the list
                editorUi.Items.Clear(); 
            
                // The value must be a ComboBox.ObjectCollection, and its items are copied into the
                // dialog one by one.
                foreach(object i in (System.Windows.Forms.ComboBox.ObjectCollection) value) 
                {
                    editorUi.Items.Add(i);
                }
                // if the user clicked "Ok" take the result 
                if (editorUi.ShowDialog() == DialogResult.OK) 
                {
                    // The dialog's collection object becomes the new property value; any other
                    // dialog result leaves the incoming value untouched.
                    returnResult = editorUi.Items;
                } 
            }
        
            return returnResult ;

        } 

        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted=true)]
        public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
        {
            // No preview image is drawn beside the value in the property grid.
            return false; 
        }
    } 
} 
