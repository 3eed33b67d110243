/*
 * Fills a drop-down button with actions supplied by plugin assemblies in a Plugins folder next to
 * the running assembly. LoadToolBar loads each DLL, and for every type implementing IActionPanel,
 * LoadActionButtonFromPlugin gets an instance from ActionFactory, registers its image with the
 * form's action image list and wraps it in a ToolStripAction grouped by category.
 * BuildStripItemByCategory then adds the groups to the button. Plugin failures are reported in a
 * message box and skipped.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using MiriZa.Interface;
using BuilderUI;
using BuilderUI.Parts;

namespace MiriZa.Builder.Parts
{
    public class ActionMenuItems : Component
    {
        #region Event Managment
        /// <summary>
        /// This delegate's current value is passed to each ToolStripAction as it is built.
        /// Delegates are immutable, so handlers added to ActionClick after LoadToolBar do not reach
        /// items that already exist.
        /// </summary>
        EventHandler actionClick;
        public event EventHandler ActionClick
        {
            add { actionClick += value; }
            remove { actionClick -= value; }
        }
        #endregion

        /// <summary>
        /// Replaced on each LoadToolBar call and keyed by the plugin's Category string.
        /// </summary>
        Dictionary<string, List<ToolStripItem>> itemsByCategory;

        private IContainer components;

        public ActionMenuItems()
        {
            InitializeComponent();
        }

        public ActionMenuItems(IContainer container)
        {
            // Joining the container lets it dispose this component along with its other members.
            container.Add(this);

            InitializeComponent();
        }

        public void LoadToolBar(ToolStripDropDownButton btnNew, BuilderForm containerForm)
        {
            try
            {
                itemsByCategory = new Dictionary<string, List<ToolStripItem>>();
                // If the Plugins directory does not exist, GetFiles throws, and the outer handler
                // rethrows the exception to the caller.
                foreach (FileInfo di in new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Plugins").GetFiles("*.dll"))
                {
                    Type[] types;
                    try
                    {
                        // A file that is not a plugin assembly, or whose types cannot load, is
                        // reported and skipped like a failing plugin.
                        Assembly reflectionApplication = Assembly.LoadFrom(di.FullName);
                        types = reflectionApplication.GetTypes();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(string.Format("An error occured trying to load {0}, check the assembly", di.Name));
                        continue;
                    }
                    foreach (Type type in types)
                    {
                        // The interface is matched by its simple name, so the plugin type only
                        // needs to implement an interface with that name.
                        if (type.GetInterface("IActionPanel") != null)
                        {
                            // A failure in one type is reported, and the loop moves on to the
                            // remaining types and assemblies.
                            try
                            {
                                LoadActionButtonFromPlugin(containerForm, type);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(string.Format("An error occured trying to load {0}, check the assembly", type.FullName));
                            }
                        }
                    }
                }

                BuildStripItemByCategory(btnNew);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void LoadActionButtonFromPlugin(BuilderForm containerForm, Type type)
        {
            IActionPanel actionPanel = ActionFactory.Instance.GetInstanceOfPlugin(type);

            containerForm.ActionList.ActionListImages.Images.Add(actionPanel.ImageKey, actionPanel.Image);
            containerForm.ActionList.ActionListImages.TransparentColor = System.Drawing.Color.Transparent;

            ToolStripAction stripItem = new ToolStripAction(actionPanel, actionPanel.Image, actionClick);

            // The first action of a category creates that category's list.
            if (itemsByCategory.ContainsKey(actionPanel.Category))
                itemsByCategory[actionPanel.Category].Add(stripItem);
            else
            {
                itemsByCategory.Add(actionPanel.Category, new List<ToolStripItem>());
                itemsByCategory[actionPanel.Category].Add(stripItem);
            }
        }

        private void BuildStripItemByCategory(ToolStripDropDownButton btnNew)
        {
            foreach (string category in itemsByCategory.Keys)
            {
                if (itemsByCategory[category].Count > 0)
                {
                    // A separator goes before a group only when the button already has items. For
                    // example, categories A (two items) and B (one item) on an empty button give
                    // A1, A2, separator, B1. A button that already has items also gets a separator
                    // before the first group.
                    if (btnNew.DropDownItems.Count > 0)
                    {
                        btnNew.DropDownItems.Add(new ToolStripSeparator());
                    }
                    foreach(ToolStripAction item in itemsByCategory[category])
                    {
                        btnNew.DropDownItems.AddRange(new ToolStripItem[] { item });
                        // Styling is applied after the item has been added to the drop-down.
                        item.SetStyle();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
