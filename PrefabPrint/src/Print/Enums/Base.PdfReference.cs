namespace PrefabPrint.Print.Enums {
    /// <summary>
    /// Named destinations in the printed report that other parts link to.
    /// </summary>
    public enum PdfReference {
        EquilibriumControl,
    }
}
