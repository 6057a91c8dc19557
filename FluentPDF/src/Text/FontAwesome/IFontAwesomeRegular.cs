/*
 * Declares a fluent contract for choosing one named icon in its regular variant. Each member takes
 * no arguments and returns an IFontBuilder, so a caller picks an icon with a single call and then
 * continues the chain on the returned builder. No member carries data: the icon is conveyed only
 * by which method is invoked, and the implementer decides what the returned builder holds.
 */
using FluentPDF.Common;

namespace FluentPDF.Text.FontAwesome
{
    /// <summary>
    /// Extends IFluentInterface, so an implementer must satisfy that contract as well as every
    /// member listed here. Adding a member to this interface breaks each existing implementer until
    /// it supplies the new method.
    /// </summary>
    public interface IFontAwesomeRegular : IFluentInterface
    {
        /// <summary>
        /// Every member follows one naming scheme: an icon name followed by the Regular suffix.
        /// Members are listed in ordinal name order. For example, HandPointUpRegular comes before
        /// HandPointerRegular because uppercase U sorts before lowercase e.
        /// </summary>
        IFontBuilder AddressBookRegular();
        IFontBuilder AddressCardRegular();
        IFontBuilder AngryRegular();
        /// <summary>
        /// The four ArrowAltCircle members differ only by direction: Down, Left, Right and Up.
        /// Since no member takes a parameter, direction cannot be passed as an argument and is
        /// chosen only by the method name.
        /// </summary>
        IFontBuilder ArrowAltCircleDownRegular();
        IFontBuilder ArrowAltCircleLeftRegular();
        IFontBuilder ArrowAltCircleRightRegular();
        IFontBuilder ArrowAltCircleUpRegular();
        IFontBuilder BellRegular();
        IFontBuilder BellSlashRegular();
        IFontBuilder BookmarkRegular();
        IFontBuilder BuildingRegular();
        /// <summary>
        /// Calendar has separate Alt, Check, Minus, Plus and Times members. Each suffix selects a
        /// distinct method rather than an option passed to CalendarRegular.
        /// </summary>
        IFontBuilder CalendarRegular();
        IFontBuilder CalendarAltRegular();
        IFontBuilder CalendarCheckRegular();
        IFontBuilder CalendarMinusRegular();
        IFontBuilder CalendarPlusRegular();
        IFontBuilder CalendarTimesRegular();
        IFontBuilder CaretSquareDownRegular();
        IFontBuilder CaretSquareLeftRegular();
        IFontBuilder CaretSquareRightRegular();
        IFontBuilder CaretSquareUpRegular();
        IFontBuilder ChartBarRegular();
        IFontBuilder CheckCircleRegular();
        IFontBuilder CheckSquareRegular();
        IFontBuilder CircleRegular();
        IFontBuilder ClipboardRegular();
        IFontBuilder ClockRegular();
        IFontBuilder CloneRegular();
        IFontBuilder ClosedCaptioningRegular();
        IFontBuilder CommentRegular();
        IFontBuilder CommentAltRegular();
        IFontBuilder CommentDotsRegular();
        IFontBuilder CommentsRegular();
        IFontBuilder CompassRegular();
        IFontBuilder CopyRegular();
        IFontBuilder CopyrightRegular();
        IFontBuilder CreditCardRegular();
        IFontBuilder DizzyRegular();
        IFontBuilder DotCircleRegular();
        IFontBuilder EditRegular();
        IFontBuilder EnvelopeRegular();
        IFontBuilder EnvelopeOpenRegular();
        IFontBuilder EyeRegular();
        IFontBuilder EyeSlashRegular();
        /// <summary>
        /// The File group has eleven members: the plain and Alt forms, plus nine file kinds from
        /// Archive to Word. Each kind is its own method with no shared parameter.
        /// </summary>
        IFontBuilder FileRegular();
        IFontBuilder FileAltRegular();
        IFontBuilder FileArchiveRegular();
        IFontBuilder FileAudioRegular();
        IFontBuilder FileCodeRegular();
        IFontBuilder FileExcelRegular();
        IFontBuilder FileImageRegular();
        IFontBuilder FilePdfRegular();
        IFontBuilder FilePowerpointRegular();
        IFontBuilder FileVideoRegular();
        IFontBuilder FileWordRegular();
        IFontBuilder FlagRegular();
        IFontBuilder FlushedRegular();
        IFontBuilder FolderRegular();
        IFontBuilder FolderOpenRegular();
        IFontBuilder FontAwesomeLogoFullRegular();
        IFontBuilder FrownRegular();
        IFontBuilder FrownOpenRegular();
        IFontBuilder FutbolRegular();
        IFontBuilder GemRegular();
        IFontBuilder GrimaceRegular();
        /// <summary>
        /// The thirteen Grin members build compound names left to right, such as
        /// GrinTongueSquintRegular extending GrinTongueRegular. Each is still an independent
        /// method, and calling one never implies calling the shorter one.
        /// </summary>
        IFontBuilder GrinRegular();
        IFontBuilder GrinAltRegular();
        IFontBuilder GrinBeamRegular();
        IFontBuilder GrinBeamSweatRegular();
        IFontBuilder GrinHeartsRegular();
        IFontBuilder GrinSquintRegular();
        IFontBuilder GrinSquintTearsRegular();
        IFontBuilder GrinStarsRegular();
        IFontBuilder GrinTearsRegular();
        IFontBuilder GrinTongueRegular();
        IFontBuilder GrinTongueSquintRegular();
        IFontBuilder GrinTongueWinkRegular();
        IFontBuilder GrinWinkRegular();
        /// <summary>
        /// The Hand group has eleven members, from HandLizardRegular to HandSpockRegular.
        /// HandshakeRegular, which follows them, has a lowercase s after Hand, so it sorts after
        /// HandSpockRegular under ordinal comparison.
        /// </summary>
        IFontBuilder HandLizardRegular();
        IFontBuilder HandPaperRegular();
        IFontBuilder HandPeaceRegular();
        IFontBuilder HandPointDownRegular();
        IFontBuilder HandPointLeftRegular();
        IFontBuilder HandPointRightRegular();
        IFontBuilder HandPointUpRegular();
        IFontBuilder HandPointerRegular();
        IFontBuilder HandRockRegular();
        IFontBuilder HandScissorsRegular();
        IFontBuilder HandSpockRegular();
        IFontBuilder HandshakeRegular();
        IFontBuilder HddRegular();
        IFontBuilder HeartRegular();
        IFontBuilder HospitalRegular();
        IFontBuilder HourglassRegular();
        IFontBuilder IdBadgeRegular();
        IFontBuilder IdCardRegular();
        IFontBuilder ImageRegular();
        IFontBuilder ImagesRegular();
        IFontBuilder KeyboardRegular();
        IFontBuilder KissRegular();
        IFontBuilder KissBeamRegular();
        IFontBuilder KissWinkHeartRegular();
        IFontBuilder LaughRegular();
        IFontBuilder LaughBeamRegular();
        IFontBuilder LaughSquintRegular();
        IFontBuilder LaughWinkRegular();
        IFontBuilder LemonRegular();
        IFontBuilder LifeRingRegular();
        IFontBuilder LightbulbRegular();
        IFontBuilder ListAltRegular();
        IFontBuilder MapRegular();
        IFontBuilder MehRegular();
        IFontBuilder MehBlankRegular();
        IFontBuilder MehRollingEyesRegular();
        IFontBuilder MinusSquareRegular();
        IFontBuilder MoneyBillAltRegular();
        IFontBuilder MoonRegular();
        IFontBuilder NewspaperRegular();
        IFontBuilder ObjectGroupRegular();
        IFontBuilder ObjectUngroupRegular();
        IFontBuilder PaperPlaneRegular();
        IFontBuilder PauseCircleRegular();
        IFontBuilder PlayCircleRegular();
        IFontBuilder PlusSquareRegular();
        IFontBuilder QuestionCircleRegular();
        IFontBuilder RegisteredRegular();
        IFontBuilder SadCryRegular();
        IFontBuilder SadTearRegular();
        IFontBuilder SaveRegular();
        IFontBuilder ShareSquareRegular();
        IFontBuilder SmileRegular();
        IFontBuilder SmileBeamRegular();
        IFontBuilder SmileWinkRegular();
        IFontBuilder SnowflakeRegular();
        IFontBuilder SquareRegular();
        IFontBuilder StarRegular();
        IFontBuilder StarHalfRegular();
        IFontBuilder StickyNoteRegular();
        IFontBuilder StopCircleRegular();
        IFontBuilder SunRegular();
        IFontBuilder SurpriseRegular();
        IFontBuilder ThumbsDownRegular();
        IFontBuilder ThumbsUpRegular();
        IFontBuilder TimesCircleRegular();
        IFontBuilder TiredRegular();
        IFontBuilder TrashAltRegular();
        IFontBuilder UserRegular();
        IFontBuilder UserCircleRegular();
        /// <summary>
        /// The interface ends with the four Window members, bringing the total to 152 declared
        /// methods, each returning IFontBuilder.
        /// </summary>
        IFontBuilder WindowCloseRegular();
        IFontBuilder WindowMaximizeRegular();
        IFontBuilder WindowMinimizeRegular();
        IFontBuilder WindowRestoreRegular();
    }
}
