/*
 * A wizard page that chooses how the extracted table looks: a table style from the working
 * drawing, a title, the cell styles for title, header and data rows, and whether property names
 * head the columns. InitPanel fills the style list from the database's table style dictionary and
 * shows the saved output settings, substituting defaults for empty values. TryNext writes the
 * choices back and looks up the ObjectId of the chosen style.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The table's style, title, cell styles and whether the property names head its columns.
    /// </summary>
    public class TStylePanel : WizardPage
    {
        public TStylePanel(WizardManager wManager)
            : base(wManager, PageNames.TableStyle, PageNames.Output, PageNames.Finish, false)
        {
            InitializeComponent();
            // The three cell style lists offer the same fixed names, and InitPanel's defaults
            // match these names.
            titleStyleComboBox.Items.AddRange(new object[] { "Title", "Header", "Data" });
            headerStyleComboBox.Items.AddRange(new object[] { "Title", "Header", "Data" });
            dataStyleComboBox.Items.AddRange(new object[] { "Title", "Header", "Data" });
        }

        public override void InitPanel()
        {
            IDxOutputSettings settings = Data.TStylePanelData.OutputSettings;
            Database db = HostApplicationServices.WorkingDatabase;
            styleComboBox.Items.Clear();
            // The transaction only reads, so ending it without Commit loses nothing.
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (DBDictionaryEntry entry in (DBDictionary)tr.GetObject(db.TableStyleDictionaryId, OpenMode.ForRead))
                    styleComboBox.Items.Add(entry.Key);
            }
            // A saved style name that this drawing lacks falls back to "Standard". If "Standard"
            // is not in the list either, nothing is selected.
            styleComboBox.SelectedItem = settings.TableStyleName.Length > 0 && styleComboBox.Items.Contains(settings.TableStyleName) ? settings.TableStyleName : "Standard";
            titleTextBox.Text = settings.TableTitle;
            // An empty saved cell style defaults to the fixed name of the same role.
            titleStyleComboBox.SelectedItem = settings.TitleCellStyle.Length > 0 ? settings.TitleCellStyle : "Title";
            headerStyleComboBox.SelectedItem = settings.HeaderCellStyle.Length > 0 ? settings.HeaderCellStyle : "Header";
            dataStyleComboBox.SelectedItem = settings.DataCellStyle.Length > 0 ? settings.DataCellStyle : "Data";
            // An empty style name, as in new settings, turns the header option on regardless of
            // the saved flag.
            headerCheckBox.Checked = settings.UsePropertyNameAsColumnHeader || settings.TableStyleName.Length == 0;
        }

        public override bool TryNext()
        {
            IDxOutputSettings settings = Data.TStylePanelData.OutputSettings;
            Database db = HostApplicationServices.WorkingDatabase;
            // Both the style name and its ObjectId are stored. GetAt finds the id under the
            // dictionary key that InitPanel listed.
            settings.TableStyleName = (string)styleComboBox.SelectedItem;
            using (Transaction tr = db.TransactionManager.StartTransaction())
                settings.TableStyleId = ((DBDictionary)tr.GetObject(db.TableStyleDictionaryId, OpenMode.ForRead)).GetAt(settings.TableStyleName);
            settings.TableTitle = titleTextBox.Text;
            settings.TitleCellStyle = (string)titleStyleComboBox.SelectedItem;
            settings.HeaderCellStyle = (string)headerStyleComboBox.SelectedItem;
            settings.DataCellStyle = (string)dataStyleComboBox.SelectedItem;
            settings.UsePropertyNameAsColumnHeader = headerCheckBox.Checked;
            return base.TryNext();
        }

        private System.Windows.Forms.Label styleLabel;
        private System.Windows.Forms.ComboBox styleComboBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label titleStyleLabel;
        private System.Windows.Forms.ComboBox titleStyleComboBox;
        private System.Windows.Forms.Label headerStyleLabel;
        private System.Windows.Forms.ComboBox headerStyleComboBox;
        private System.Windows.Forms.Label dataStyleLabel;
        private System.Windows.Forms.ComboBox dataStyleComboBox;
        private System.Windows.Forms.CheckBox headerCheckBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TStylePanel));
            this.styleLabel = new System.Windows.Forms.Label();
            this.styleComboBox = new System.Windows.Forms.ComboBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.titleStyleLabel = new System.Windows.Forms.Label();
            this.titleStyleComboBox = new System.Windows.Forms.ComboBox();
            this.headerStyleLabel = new System.Windows.Forms.Label();
            this.headerStyleComboBox = new System.Windows.Forms.ComboBox();
            this.dataStyleLabel = new System.Windows.Forms.Label();
            this.dataStyleComboBox = new System.Windows.Forms.ComboBox();
            this.headerCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // styleLabel
            // 
            resources.ApplyResources(this.styleLabel, "styleLabel");
            this.styleLabel.Name = "styleLabel";
            // 
            // styleComboBox
            // 
            resources.ApplyResources(this.styleComboBox, "styleComboBox");
            this.styleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleComboBox.Name = "styleComboBox";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.Name = "titleTextBox";
            // 
            // titleStyleLabel
            // 
            resources.ApplyResources(this.titleStyleLabel, "titleStyleLabel");
            this.titleStyleLabel.Name = "titleStyleLabel";
            // 
            // titleStyleComboBox
            // 
            resources.ApplyResources(this.titleStyleComboBox, "titleStyleComboBox");
            this.titleStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.titleStyleComboBox.Name = "titleStyleComboBox";
            // 
            // headerStyleLabel
            // 
            resources.ApplyResources(this.headerStyleLabel, "headerStyleLabel");
            this.headerStyleLabel.Name = "headerStyleLabel";
            // 
            // headerStyleComboBox
            // 
            resources.ApplyResources(this.headerStyleComboBox, "headerStyleComboBox");
            this.headerStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.headerStyleComboBox.Name = "headerStyleComboBox";
            // 
            // dataStyleLabel
            // 
            resources.ApplyResources(this.dataStyleLabel, "dataStyleLabel");
            this.dataStyleLabel.Name = "dataStyleLabel";
            // 
            // dataStyleComboBox
            // 
            resources.ApplyResources(this.dataStyleComboBox, "dataStyleComboBox");
            this.dataStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataStyleComboBox.Name = "dataStyleComboBox";
            // 
            // headerCheckBox
            // 
            resources.ApplyResources(this.headerCheckBox, "headerCheckBox");
            this.headerCheckBox.Name = "headerCheckBox";
            // 
            // TStylePanel
            // 
            this.Controls.Add(this.styleLabel);
            this.Controls.Add(this.styleComboBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.titleTextBox);
            this.Controls.Add(this.titleStyleLabel);
            this.Controls.Add(this.titleStyleComboBox);
            this.Controls.Add(this.headerStyleLabel);
            this.Controls.Add(this.headerStyleComboBox);
            this.Controls.Add(this.dataStyleLabel);
            this.Controls.Add(this.dataStyleComboBox);
            this.Controls.Add(this.headerCheckBox);
            this.ResumeLayout(false);
        }
    }
}
