namespace PrefabPrint.UserManual.ViewModels.Base.TreeView {
    using System;
    using Common.Enum;
    using Common.Icon;

    /// <summary>
    /// The icon of a tree node: the icon enum's type and value, as the tree builder's SetIcon gets
    /// them.
    /// </summary>
    public class TreeViewIconViewModel : IIconViewModel
    {
        public Type IconType { get; set; }
        public object Value { get; set; }
        public Color Color { get; set; }
    }
}
