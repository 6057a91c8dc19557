/*
 * Describes an icon by its Type, an untyped value, and a Color.
 */
using System;
using Common.Enum;

namespace Common.Icon {
    public interface IIconViewModel {

        Type IconType { get; set; }
        object Value { get; set; }
        Color Color { get; set; }

    }
}
