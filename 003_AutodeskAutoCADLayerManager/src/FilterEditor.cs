using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
  /// <summary>
  /// Edits a property filter: its name and its definition, a grid of rules. Each row is one rule
  /// whose filled cells must all match (AND); a layer passes when any row matches (OR). Name,
  /// colour, linetype, lineweight, plot style and description take values with the wildcards of
  /// filter expressions. The preview lists the layers the definition lets through.
  /// </summary>
  internal class FilterEditor : Form
  {
    /// <summary>Rule columns: header, expression key, and for on/off columns the words for TRUE and FALSE.</summary>
    private static readonly string[][] rules =
    {
      new string[] { "Name", "NAME" },
      new string[] { "On", "OFF", "Off", "On" },
      new string[] { "FreezeInAllVP", "FROZEN", "Frozen", "Thawed" },
      new string[] { "Lock", "LOCKED", "Locked", "Unlocked" },
      new string[] { "Color", "COLOR" },
      new string[] { "Linetype", "LINETYPE" },
      new string[] { "Lineweight", "LINEWEIGHT" },
      new string[] { "PlotStyle", "PLOTSTYLENAME" },
      new string[] { "Description", "DESCRIPTION" },
    };

    private LayerFilterProxy proxy_;
    private LayerFilterProxy previewProxy_ = new LayerFilterProxy(new LayerFilter());
    private LayerView previewView_;
    private TextBox name_ = new TextBox();
    private DataGridView definition_ = new DataGridView();
    private LayerGrid preview_ = new LayerGrid();

    internal FilterEditor(LayerViewManager mgr, LayerFilterProxy proxy, ImageList imageList, ContextMenu headerMenu)
    {
      proxy_ = proxy;
      Text = LocalResources.GetString("FilterEditorTitle");
      name_.Name = "name_";
      definition_.Name = "definition_";
      preview_.Name = "preview_";
      ClientSize = new Size(760, 480);
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;

      Label nameLabel = new Label();
      nameLabel.Text = LocalResources.GetString("FilterEditorName");
      nameLabel.SetBounds(12, 14, 90, 20);
      name_.SetBounds(104, 12, 250, 20);
      name_.Text = proxy.Name;

      Label definitionLabel = new Label();
      definitionLabel.Text = LocalResources.GetString("FilterEditorDefinition");
      definitionLabel.SetBounds(12, 42, 300, 18);
      definition_.SetBounds(12, 62, 736, 140);
      definition_.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      definition_.RowHeadersVisible = false;
      foreach (string[] rule in rules)
      {
        DataGridViewColumn column;
        if (rule.Length > 2)
        {
          DataGridViewComboBoxColumn choice = new DataGridViewComboBoxColumn();
          choice.Items.AddRange(new object[] { "", rule[2], rule[3] });
          column = choice;
        }
        else
          column = new DataGridViewTextBoxColumn();
        column.Name = rule[0];
        column.HeaderText = LocalResources.GetString(rule[0]);
        definition_.Columns.Add(column);
      }
      ReadDefinition(proxy.RealFilter.FilterExpression);
      definition_.CellValueChanged += new DataGridViewCellEventHandler(definition__CellValueChanged);
      // Mono reads a rule typed into the empty last row only once the edit ends and the grid adds
      // the next empty row.
      definition_.UserAddedRow += (s, e) => UpdatePreview();

      Label previewLabel = new Label();
      previewLabel.Text = LocalResources.GetString("FilterEditorPreview");
      previewLabel.SetBounds(12, 210, 300, 18);
      preview_.SetBounds(12, 230, 736, 204);
      preview_.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      preview_.RowHeadersVisible = false;
      preview_.ContextMenu = headerMenu;
      // The preview only shows the layers; they are edited in the layer list.
      preview_.Enabled = false;
      previewView_ = new LayerView(mgr);

      Button ok = new Button();
      ok.Text = "OK";
      ok.SetBounds(592, 444, 75, 24);
      ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ok.Click += new EventHandler(ok_Click);
      Button cancel = new Button();
      cancel.Text = LocalResources.GetString("Cancel");
      cancel.DialogResult = DialogResult.Cancel;
      cancel.SetBounds(673, 444, 75, 24);
      cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      AcceptButton = ok;
      CancelButton = cancel;

      Controls.AddRange(new Control[] { nameLabel, name_, definitionLabel, definition_, previewLabel, preview_, ok, cancel });
      preview_.InitializeColumns(mgr, previewView_, imageList, true);
      UpdatePreview();
    }

    /// <summary>
    /// The definition as a filter expression: the rows joined by OR, the cells of a row by AND.
    /// </summary>
    private string Expression
    {
      get
      {
        StringBuilder expression = new StringBuilder();
        foreach (DataGridViewRow row in definition_.Rows)
        {
          StringBuilder rule = new StringBuilder();
          for (int i = 0; i < rules.Length; i++)
          {
            string value = row.Cells[i].Value as string;
            if (value == null || value.Trim().Length == 0)
              continue;
            if (rule.Length > 0)
              rule.Append(" AND ");
            if (rules[i].Length > 2)
              rule.Append(rules[i][1] + "==" + (value == rules[i][2] ? "TRUE" : "FALSE"));
            else
              rule.Append(rules[i][1] + "==\"" + Value(rules[i][1], value.Trim()) + "\"");
          }
          if (rule.Length == 0)
            continue;
          if (expression.Length > 0)
            expression.Append(" OR ");
          expression.Append("(" + rule + ")");
        }
        return expression.ToString();
      }
    }

    /// <summary>
    /// A colour is compared in the host's text of it, so names such as "red" become that text; a
    /// value that is no colour stays as typed.
    /// </summary>
    private static string Value(string key, string value)
    {
      if (key != "COLOR" || value.IndexOfAny(new char[] { '*', '?', '#', '@' }) >= 0)
        return value;
      try
      {
        return TypeDescriptor.GetConverter(typeof(Autodesk.AutoCAD.Colors.Color)).ConvertFromInvariantString(value).ToString();
      }
      catch (FormatException)
      {
        return value;
      }
    }

    /// <summary>Fills the rule grid from an expression written by Expression.</summary>
    private void ReadDefinition(string expression)
    {
      if (expression == null || expression.Trim().Length == 0)
        return;
      foreach (string rule in expression.Split(new string[] { " OR " }, StringSplitOptions.RemoveEmptyEntries))
      {
        DataGridViewRow row = definition_.Rows[definition_.Rows.Add()];
        foreach (string term in rule.Trim().TrimStart('(').TrimEnd(')').Split(new string[] { " AND " }, StringSplitOptions.RemoveEmptyEntries))
        {
          string[] parts = term.Split(new string[] { "==" }, 2, StringSplitOptions.None);
          for (int i = 0; i < rules.Length && parts.Length == 2; i++)
          {
            if (rules[i][1] != parts[0].Trim())
              continue;
            string value = parts[1].Trim().Trim('"');
            row.Cells[i].Value = rules[i].Length > 2 ? (value == "TRUE" ? rules[i][2] : rules[i][3]) : value;
          }
        }
      }
    }

    /// <summary>Shows the layers that the definition lets through, or none while it cannot be read.</summary>
    private void UpdatePreview()
    {
      try
      {
        previewProxy_.RealFilter.FilterExpression = Expression;
      }
      catch (Autodesk.AutoCAD.Runtime.Exception)
      {
        previewProxy_.RealFilter.FilterExpression = "NAME==\"\"";
      }
      previewView_.SetCurrentView(previewProxy_, false, false);
    }

    private void definition__CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      UpdatePreview();
    }

    /// <summary>The name must pass the filter name checks and the definition must read as an expression.</summary>
    private void ok_Click(object sender, EventArgs e)
    {
      definition_.EndEdit();
      string name = name_.Text.Trim();
      if (name != proxy_.Name && !proxy_.FilterRecord.ValidateName(name))
        return;
      try
      {
        proxy_.RealFilter.FilterExpression = Expression;
      }
      catch (Autodesk.AutoCAD.Runtime.Exception ex)
      {
        LayerViewManager.ShowMessage(ex.Message);
        return;
      }
      proxy_.Name = name;
      DialogResult = DialogResult.OK;
    }
  }
}
