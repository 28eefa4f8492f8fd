/*
 * Shows and edits the property definitions of one widget as grid rows with the columns Name, Type,
 * Default, Mergeable, Category and Description. Init fills one row per definition and tags each
 * row with its definition object. Edits then flow back through the base grid's hooks: ValueChanged
 * writes the edited column into the tagged definition, PrepareNewRow tags a fresh definition,
 * ValidateNewRow appends it to the widget's list and DeleteRow removes it. Each of these changes
 * to the model is wrapped in the dialog model's BeginUpdate and EndUpdate, and the editor for a
 * default value depends on the property type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Dialog.Model.ComponentModel;
using com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
    /// <summary>
    /// Column indexes 0 to 5 used in every method follow the order in which the constructor adds
    /// the columns, so adding or reordering a column means updating all of them.
    /// </summary>
    class DLGWidgetPropertiesTab : DLGBaseGridView
    {
        private DLGWidgetDef _widgetDef;
        private DLGDescriptiveModel _descriptiveModel;
        private DLGDialogModel _dialogModel;

        /// <summary>
        /// Items offered by every Type combo box: the basic type names followed by the enum names.
        /// </summary>
        private String[] _supportedTypes;

        private VSDIMessaging _messagingHandler;

        public DLGWidgetPropertiesTab(VSDIEngineServiceProvider iServiceProvider, 
                DLGDescriptiveModel iDescriptiveModel, DLGDialogModel iDialogModel) : base(iServiceProvider)
        {
            _dialogModel = iDialogModel;
            _descriptiveModel =iDescriptiveModel;
            _messagingHandler = iServiceProvider.GetVSDService(typeof(VSDIMessaging)) as VSDIMessaging;
            
            Columns.Add("Name", "Name");
            Columns.Add("Type", "Type");
            Columns.Add("Default", "Default");
            Columns.Add("Mergeable", "Mergeable");
            Columns.Add("Category", "Category");
            Columns.Add("Description", "Description");
            Columns[5].Width = 200;
            this.Dock = DockStyle.Fill;

            // Basic types fill the front of the array and enum names the rest; with 3 basic types
            // and 2 enums the array has 5 entries, and the enum names sit at indexes 3 and 4. A
            // null enum list adds nothing.
            String[] standardTypes = _descriptiveModel.ComponentsData.BasicSupportedTypes;
            VSDEnum[] enumTypes = _descriptiveModel.ComponentsData.SupportedEnums;
            int nbElt = standardTypes.Length;
            if (enumTypes != null)
                nbElt += enumTypes.Length;
            _supportedTypes = new String[nbElt];
            int i = 0;
            foreach (String item in standardTypes)
            {
                _supportedTypes[i] = item;
                i++; 
            }
			if (enumTypes != null)
			{
                foreach (VSDEnum item in enumTypes)
                {
                    _supportedTypes[i] = item.Name;
                    i++;
                }
			}

            // Names handed to the base grid as reserved; this class does not read them itself.
            ReservedNames = new String[] {"Name", "Type", "InstanceName", "ClassName", "ParentName", "PropertiesList", "PropertiesName", "Instantiation", "Build", "Declarations", "Includes"};
        }

        /// <summary>
        /// Builds one row per property in list order, giving columns 1 and 3 the same combo box
        /// cells that PrepareNewRow gives new rows. Updates are suspended before the rows are
        /// added, and FinishInit receives the definition afterwards.
        /// </summary>
        public void Init(DLGWidgetDef iWidgetDef)
        {
            _widgetDef = iWidgetDef;
            SuspendUpdate();

            foreach (DLGPropertyDef property in _widgetDef.Properties)
            {
                DataGridViewRow row = new DataGridViewRow();

                DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                cell1.Value = property.Name;
                row.Cells.Add(cell1);

                DataGridViewComboBoxCell cell2 = new DataGridViewComboBoxCell();
                cell2.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                cell2.Items.AddRange(_supportedTypes);
                cell2.Value = property.Type;
                row.Cells.Add(cell2);
				
                // The editor in the default column is chosen from the property type by
                // GetDefaultValueCell.
                row.Cells.Add(GetDefaultValueCell(property.Type, property.DefaultValue));

                DataGridViewComboBoxCell cell4 = new DataGridViewComboBoxCell();
                cell4.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                cell4.Items.Add("true");
                cell4.Items.Add("false");
                // Mergeable is shown as the text "true" or "false" so it can be picked in a combo
                // box; ValueChanged maps the text back to the flag.
                if (property.Mergeable == true)
                {
                    cell4.Value = "true";
                }
                else
                {
                    cell4.Value = "false";
                }
                row.Cells.Add(cell4);

                DataGridViewTextBoxCell cell5 = new DataGridViewTextBoxCell();
                cell5.Value = property.Category;
                row.Cells.Add(cell5);

                DataGridViewTextBoxCell cell6 = new DataGridViewTextBoxCell();
                cell6.Value = property.Description;
                row.Cells.Add(cell6);

                Rows.Add(row);
                // The tag links the row to its definition; ValueChanged and DeleteRow act only on
                // rows whose tag is exactly a DLGPropertyDef.
                row.Tag = property;
            }
            FinishInit(_widgetDef);
        }

        /// <summary>
        /// Picks an editor for a default value by type, testing enums first, then bool, then int,
        /// then float or double, and falling back to plain text. A value that does not fit the type
        /// is replaced by that type's fallback.
        /// </summary>
        private DataGridViewCell GetDefaultValueCell(String iType, String iValue)
        {
            DataGridViewCell cell = null;
            VSDEnum myEnum = _descriptiveModel.ComponentsData.GetEnum(iType);
            if (myEnum != null)
            {
              DataGridViewComboBoxCell comboBox = new DataGridViewComboBoxCell();
              comboBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
              string[] enumItems = myEnum.Items;
              if (enumItems != null)
              {
                 comboBox.Items.AddRange(enumItems);
              }
              // A value that is not among the enum items falls back to the first item.
              if (!(comboBox.Items.Contains(iValue)))
              {
                 comboBox.Value = enumItems[0]; // first item in the list
              }
              else
              {
                 comboBox.Value = iValue;
              }
              cell = comboBox;
            }
            else if (iType == "bool")
            {
              DataGridViewComboBoxCell comboBox = new DataGridViewComboBoxCell();
              comboBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
              comboBox.Items.Add("true");
              comboBox.Items.Add("false");
              // Only the exact lowercase texts are kept, so "True" or an empty value shows
              // "false".
              if ((iValue != "true") && (iValue != "false"))
              {
                 comboBox.Value = "false"; // no default value for bool types
              }
              else
              {
                 comboBox.Value = iValue;
              }
              cell = comboBox;
            }
            else if (iType == "int")
            {
              DataGridViewTextBoxCell textBox = new DataGridViewTextBoxCell();
              // Typed as Int32 so the cell holds a number: "12" shows 12, while "abc" or null
              // shows 0.
              textBox.ValueType = typeof(System.Int32);
              int intValue;
              bool conversionOk = Int32.TryParse(iValue, out intValue);
              if (conversionOk)
                textBox.Value = intValue;
              else
                textBox.Value = 0;
              cell = textBox;
            }
            else
            {
              DataGridViewTextBoxCell textBox = new DataGridViewTextBoxCell();
              if ((iType == "float") || (iType == "double"))
              {
                 double floatValue;
                 // Checked against the converter's primary format only; a value that parses is
                 // kept as its original text, not reformatted.
                 bool conversionOk = Double.TryParse(iValue, DLGFloatConverter.FloatingNumberStyle, DLGFloatConverter.FloatingNumberFormat, out floatValue);
                 if (!conversionOk)
                    textBox.Value = "0"; // set a default value 0 if impossible to convert the current value to float
                 else
                    textBox.Value = iValue;
	          }
	          else
	          {
	              // Any other type keeps the text exactly as given.
	              textBox.Value = iValue;
	          }
              cell = textBox;
            }
			
            return cell;
        }

        /// <summary>
        /// Tags the grid's new row with a fresh definition before any value is typed, so that
        /// ValueChanged can write into it and ValidateNewRow can add it. The Type and Mergeable
        /// cells become combo boxes, with Mergeable showing "true", and Category takes the
        /// definition's initial value.
        /// </summary>
        protected override void PrepareNewRow(DataGridViewRow iRow)
        {
            DLGPropertyDef wDef = new DLGPropertyDef();
            iRow.Tag = wDef;
            DataGridViewComboBoxCell cell2 = new DataGridViewComboBoxCell();
            cell2.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            cell2.Items.AddRange(_supportedTypes);
            cell2.Value = wDef.Type;
            ReplaceCell(iRow, 1, cell2);
            DataGridViewComboBoxCell cell4 = new DataGridViewComboBoxCell();
            cell4.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            cell4.Items.Add("true");
            cell4.Items.Add("false");
            cell4.Value = "true";
            ReplaceCell(iRow, 3, cell4);
            iRow.Cells[4].Value = wDef.Category;
        }

        /// <summary>
        /// Copies the edited cell, chosen by column index, into the row's definition. Rows without
        /// a definition tag are ignored before the update is opened.
        /// </summary>
        protected override void ValueChanged(DataGridViewCell iCell)
        {
            try
            {
                DataGridViewRow row = Rows[iCell.RowIndex];
				// The exact type test rejects subclasses as well as null tags.
				bool isPropertyDef = row.Tag != null && row.Tag.GetType() == typeof(DLGPropertyDef);
                if (!isPropertyDef) return;
                    _dialogModel.BeginUpdate();
                DLGPropertyDef def = (DLGPropertyDef)row.Tag;
                // A null cell value is read as an empty text.
                String value = Convert.ToString(iCell.Value);
				
                if (iCell.ColumnIndex == 0)
                {
                   def.Name = value;
                }
                else if (iCell.ColumnIndex == 1)
                {
                   def.Type = value;
			
                   // The default cell is rebuilt so its editor matches the new type; for example,
                   // switching to int with a default of "abc" shows 0.
                   ReplaceCell(row, 2, GetDefaultValueCell(def.Type, def.DefaultValue));
			    }
                 else if (iCell.ColumnIndex == 2)
                 {
                    // Float and double defaults are tried with the primary format and then with
                    // the alternate one. Text accepted only by the alternate format has its commas
                    // turned into dots, so "2,5" would be stored as "2.5", and text neither format
                    // accepts becomes "0". Other types are stored as typed.
                    if ((def.Type == "float") || (def.Type == "double"))
                    {
                         double doubleValue;
                         bool bConverted = Double.TryParse(value, DLGFloatConverter.FloatingNumberStyle, DLGFloatConverter.FloatingNumberFormat, out doubleValue);
                         if (!bConverted)
                         {
                            bConverted = Double.TryParse(value, DLGFloatConverter.FloatingNumberStyle, DLGFloatConverter.AltFloatingNumberFormat, out doubleValue);
                            if (!bConverted)
                            {
                               iCell.Value = "0"; // set a default value 0 if impossible to convert the current value to float
                            }
                            else
                            {
                               iCell.Value = value.Replace(',','.');
                            }
                         }
                    }
                    //store the value
                    def.DefaultValue = Convert.ToString(iCell.Value);
                 }
                 else if (iCell.ColumnIndex == 3)
                 {
                    // Only the exact text "true" sets Mergeable; any other text clears it.
                    if (value == "true")
                       def.Mergeable = true;
                    else
                       def.Mergeable = false;
                 }
                 else if (iCell.ColumnIndex == 4)
                 {
                    def.Category = value;
                 }
                 else if (iCell.ColumnIndex == 5)
                 {
                    def.Description = value;
                 }
                 _dialogModel.EndUpdate();
            }
            catch (Exception exc)
            {
                 // Nothing before BeginUpdate throws, so the change it opened is closed here.
                 _dialogModel.EndUpdate();
                 _messagingHandler.ThrowFailure(exc);
            }
        }

        /// <summary>
        /// Removes the tagged definition from the widget's list; rows without a definition tag are
        /// left alone.
        /// </summary>
        protected override void DeleteRow(DataGridViewRow iRow)
        {
            try
            {
                if (!(iRow.Tag != null && iRow.Tag.GetType() == typeof(DLGPropertyDef))) return;
                _dialogModel.BeginUpdate();
                DLGPropertyDef def = (DLGPropertyDef)iRow.Tag;
                _widgetDef.Properties.Remove(def);
                _dialogModel.EndUpdate();
            }
            catch (Exception exc)
            {
                _messagingHandler.ThrowFailure(exc);
            }
        }

        /// <summary>
        /// Appends the definition that PrepareNewRow placed in the row's tag, so that method must
        /// run first for the cast to succeed; the definition joins the end of the list.
        /// </summary>
        protected override void ValidateNewRow(DataGridViewRow iRow)
        {
            _dialogModel.BeginUpdate();
            _widgetDef.Properties.Add((DLGPropertyDef)iRow.Tag);
            _dialogModel.EndUpdate();
        }
    }
}
