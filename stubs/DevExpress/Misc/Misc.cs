// Stand-in for DevExpress.Data, Data.Filtering, LookAndFeel, Skins, ExpressApp.Model(.Core), Persistent.Base/Validation,
// XtraWaitForm, and the DevExpress namespaces the program imports without taking a type from them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.Filtering
{
    // Base of filter criteria; the program only passes instances around.
    public abstract class CriteriaOperator
    {
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        string skinName = "Office 2010 Silver";
        public event EventHandler StyleChanged;
        public string SkinName { get => skinName; set { if (skinName == value) return; skinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    public class SkinColor
    {
        public SkinColor(Color back, Color fore) { BackColor = back; ForeColor = fore; }
        public Color BackColor { get; }
        public Color ForeColor { get; }
    }

    public class SkinElement
    {
        public SkinElement(SkinColor color) { Color = color; }
        public SkinColor Color { get; }
    }

    public class SkinColors
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color c) { colors[name] = c; }
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.Empty;
    }

    public class Skin
    {
        public Skin(string name) { Name = name; }
        public string Name { get; }
        public SkinColors Colors { get; } = new SkinColors();
        internal readonly Dictionary<string, SkinElement> Elements = new Dictionary<string, SkinElement>();
        public SkinElement this[string name] => Elements.TryGetValue(name, out var e) ? e : null;
    }

    public class SkinContainer
    {
        public SkinContainer(string name, Color control, Color text, Color row, Color rowText)
        {
            SkinName = name;
            Common = new Skin(name);
            Common.Colors.SetColor(CommonColors.DisabledControl, ControlPaint.Light(control));
            Common.Colors.SetColor(CommonColors.DisabledText, SystemColors.GrayText);
            Common.Colors.SetColor(CommonColors.Control, control);
            Common.Colors.SetColor(CommonColors.ControlText, text);
            Grid = new Skin(name);
            Grid.Elements[GridSkins.SkinGridRow] = new SkinElement(new SkinColor(row, rowText));
        }
        public string SkinName { get; }
        internal Skin Common { get; }
        internal Skin Grid { get; }
    }

    public class SkinContainerCollection : IEnumerable<SkinContainer>
    {
        readonly List<SkinContainer> list = new List<SkinContainer>();
        internal void Add(SkinContainer c) { list.Add(c); }
        public SkinContainer this[string name] => list.Find(s => s.SkinName == name) ?? list[0];
        public int Count => list.Count;
        public IEnumerator<SkinContainer> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    // The skins are plain colour sets; the names are those the program stores in its THEME setting.
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public static bool FormSkinsEnabled { get; private set; }
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();
        SkinManager()
        {
            Skins.Add(new SkinContainer("Office 2010 Silver", Color.FromArgb(233, 237, 241), Color.Black, Color.White, Color.Black));
            Skins.Add(new SkinContainer("Office 2010 Blue", Color.FromArgb(207, 221, 238), Color.Black, Color.White, Color.Black));
            Skins.Add(new SkinContainer("Office 2010 Black", Color.FromArgb(69, 69, 69), Color.White, Color.FromArgb(50, 50, 50), Color.White));
            Skins.Add(new SkinContainer("DevExpress Style", Color.FromArgb(240, 240, 240), Color.Black, Color.White, Color.Black));
            Skins.Add(new SkinContainer("Seven Classic", SystemColors.Control, SystemColors.ControlText, SystemColors.Window, SystemColors.WindowText));
        }
        public static void EnableFormSkins() { FormSkinsEnabled = true; }
    }

    public static class CommonColors
    {
        public const string DisabledControl = "DisabledControl";
        public const string DisabledText = "DisabledText";
        public const string Control = "Control";
        public const string ControlText = "ControlText";
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.Skins[lookAndFeel.SkinName].Common;
    }

    public static class GridSkins
    {
        public const string SkinGridRow = "GridRow";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.Skins[lookAndFeel.SkinName].Grid;
    }
}

namespace DevExpress.ExpressApp.Model
{
    public interface IModelNode { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class ModelReadOnlyAttribute : Attribute
    {
        public ModelReadOnlyAttribute(Type readOnlyCalculatorType) { ReadOnlyCalculatorType = readOnlyCalculatorType; }
        public Type ReadOnlyCalculatorType { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Interface)]
    public sealed class RequiredAttribute : Attribute { }
}

namespace DevExpress.ExpressApp.Model.Core
{
    // Decides whether a model property is read-only; by default it never is.
    public class ModelReadOnlyCalculator
    {
        public virtual bool IsReadOnly(DevExpress.ExpressApp.Model.IModelNode node, string propertyName) => false;
    }
}

namespace DevExpress.Persistent.Base
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ImageNameAttribute : Attribute
    {
        public ImageNameAttribute(string imageName) { ImageName = imageName; }
        public string ImageName { get; }
    }
}

namespace DevExpress.Persistent.Validation
{
    // Model value converter for validation context lists: a comma/semicolon separated string of context names.
    public class DefaultValidationContextsConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) =>
            new StandardValuesCollection(new[] { "Save", "Delete" });
    }
}

namespace DevExpress.XtraWaitForm
{
    // A small top-most progress window with a caption and a description.
    public class WaitForm : Form
    {
        protected readonly Label captionLabel = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        protected readonly Label descriptionLabel = new Label { Dock = DockStyle.Top, Height = 20 };
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle; ControlBox = false; ShowInTaskbar = false; TopMost = true;
            StartPosition = FormStartPosition.CenterScreen; Size = new Size(260, 90); Padding = new Padding(10);
            Controls.Add(new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 14 });
            Controls.Add(descriptionLabel); Controls.Add(captionLabel);
            captionLabel.Text = "Please Wait"; descriptionLabel.Text = "Loading ...";
        }
        public virtual void SetCaption(string caption) { captionLabel.Text = caption; }
        public virtual void SetDescription(string description) { descriptionLabel.Text = description; }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.Data.Associations { internal static class NamespacePlaceholder { } }
namespace DevExpress.Export { internal static class NamespacePlaceholder { } }
namespace DevExpress.Office.Utils { internal static class NamespacePlaceholder { } }
namespace DevExpress.Printing.ExportHelpers { internal static class NamespacePlaceholder { } }
namespace DevExpress.UserSkins { internal static class NamespacePlaceholder { } }
namespace DevExpress.Utils.Menu { internal static class NamespacePlaceholder { } }
namespace DevExpress.Utils.Paint { internal static class NamespacePlaceholder { } }
namespace DevExpress.Utils.Skinning { internal static class NamespacePlaceholder { } }
namespace DevExpress.Xpo { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraCharts { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraEditors.Calendar { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraEditors.Drawing { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraEditors.Popup { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraExport { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraPrinting { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraPrinting.Native { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraPrinting.Export.Pdf { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraRichEdit { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraSplashForm { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraTab { internal static class NamespacePlaceholder { } }
