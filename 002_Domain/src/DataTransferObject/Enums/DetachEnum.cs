namespace Domain.DataTransferObject.Enums
{
    public enum DetachEnum
    {
        /// <summary>
        /// None is 1, not 0, so an unset field is not None.
        /// </summary>
        None=1,
        XLocalDirectionCompression=2,
        XLocalDirectionTension=3,
        YLocalDirectionCompression=4,
        YLocalDirectionTension=5,
        ZLocalDirectionCompression=6,
        ZLocalDirectionTension=7,
        XAxis=8,
        YAxis=9,
        ZAxis=10,
        XAndYAxis=11,
        XAndZAxis=12,
        YAndZAxis=13,
        Left=14,
        Right=15,
        Top=16,
        Bottom=17,
        HorizontalCenter=18,
        VerticalCenter=19,
        FixedDetach=20,
        YesFriction=21,
        ShearLimit=22,
        FreeFloatingX=23

    }
}
