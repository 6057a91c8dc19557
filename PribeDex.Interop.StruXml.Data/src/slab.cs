/*
 * Lists three slab types, numbered thin 0, thick 1, folded 2.
 */
namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    public enum Slabtype
    {
        /// <summary>
        /// Zero, so an unset Slabtype defaults to thin.
        /// </summary>
        thin = 0,

        thick,

        folded,
    }
}
