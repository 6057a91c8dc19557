/*
 * Supplies parameterless factory methods, each of which turns one icon name into a font builder
 * for the solid icon family. Each method reads the pdfBuilder field and pairs it with
 * FontFamily.FontAwesomeSolid and a one-character string. It returns a new FontBuilder typed as
 * IFontBuilder, so control passes straight from the caller into the FontBuilder constructor and
 * back. No method here takes arguments, writes state or calls another, so they can be called in
 * any order and any number of times. Every glyph string lies between U+F001 and U+F8D9, inside the
 * Unicode Private Use Area U+E000 to U+F8FF.
 */
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Enum;

namespace FluentPDF.Text.FontAwesome
{
    internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        #region FontAwesomeSolid interface

        public IFontBuilder Magic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0D0");
        }

        /// <summary>
        /// Each call runs new, so two calls to Magnet return two distinct builder objects. Anything
        /// a caller sets on one does not show on the other, and holding a result does not tie up
        /// this builder.
        /// </summary>
        public IFontBuilder Magnet()
        {
            // The pdfBuilder field is read at the moment of the call, so a builder made after that
            // field changes picks up the newer value. It is passed on here without any null check.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF076");
        }

        public IFontBuilder MailBulk()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF674");
        }

        public IFontBuilder Male()
        {
            // The declared return type is the interface IFontBuilder, so callers see only that
            // interface's members even though a concrete FontBuilder is built; reaching the
            // concrete type would need a cast.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF183");
        }

        /// <summary>
        /// The Solid suffix in this name does not alter the call, because the family argument is
        /// FontAwesomeSolid here just as in Magic; only the glyph string separates it from its
        /// neighbours.
        /// </summary>
        public IFontBuilder MapSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF279");
        }

        public IFontBuilder MapMarked()
        {
            // MapMarked uses 0xF59F and MapMarkedAlt uses 0xF5A0, one apart with a carry into the
            // next hex digit. The values are plain hex literals, so a typo with a non-hex letter
            // such as G fails to compile instead of quietly choosing another glyph.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF59F");
        }

        public IFontBuilder MapMarkedAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5A0");
        }

        public IFontBuilder MapMarker()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF041");
        }

        /// <summary>
        /// An Alt variant's value is not derived from its base name. MapMarker uses 0xF041 and
        /// MapMarkerAlt 0xF3C5, which differ by 0x384, or 900, so each must stay as its own
        /// literal.
        /// </summary>
        public IFontBuilder MapMarkerAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3C5");
        }

        public IFontBuilder MapPin()
        {
            // MapPin (0xF276) and MapSigns (0xF277) are consecutive here, but that is a
            // coincidence of the chosen literals; nothing reads one value to reach the other.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF276");
        }

        public IFontBuilder MapSigns()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF277");
        }

        public IFontBuilder Marker()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5A1");
        }

        public IFontBuilder Mars()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF222");
        }

        public IFontBuilder MarsDouble()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF227");
        }

        /// <summary>
        /// MarsStroke, MarsStrokeV and MarsStrokeH take 0xF229, 0xF22A and 0xF22B, yet MarsStrokeH
        /// is listed before MarsStrokeV. The file is ordered by name rather than by code point, so
        /// neighbours in the file need not have neighbouring values.
        /// </summary>
        public IFontBuilder MarsStroke()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF229");
        }

        public IFontBuilder MarsStrokeH()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF22B");
        }

        public IFontBuilder MarsStrokeV()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF22A");
        }

        public IFontBuilder Mask()
        {
            // Mask's 0xF6FA sits near Mountain's 0xF6FC and NetworkWired's 0xF6FF, and Otter's
            // 0xF700 follows NetworkWired even though the low byte rolls from FF to 00. Each is
            // still a separate literal.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6FA");
        }

        public IFontBuilder Medal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5A2");
        }

        public IFontBuilder Medkit()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0FA");
        }

        /// <summary>
        /// MehSolid, MehBlankSolid and MehRollingEyesSolid carry the Solid suffix and the solid
        /// family, like MapSolid. Their values 0xF11A, 0xF5A4 and 0xF5A5 show that a shared name
        /// prefix does not mean a shared value range.
        /// </summary>
        public IFontBuilder MehSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF11A");
        }

        public IFontBuilder MehBlankSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5A4");
        }

        public IFontBuilder MehRollingEyesSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5A5");
        }

        public IFontBuilder Memory()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF538");
        }

        public IFontBuilder Menorah()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF676");
        }

        public IFontBuilder Mercury()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF223");
        }

        public IFontBuilder Meteor()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF753");
        }

        public IFontBuilder Microchip()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2DB");
        }

        public IFontBuilder Microphone()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF130");
        }

        public IFontBuilder MicrophoneAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3C9");
        }

        public IFontBuilder MicrophoneAltSlash()
        {
            // MicrophoneAltSlash (0xF539) is not built from MicrophoneAlt (0xF3C9) or
            // MicrophoneSlash (0xF131). Combining words in a name does not combine values, so
            // every variant keeps its own string.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF539");
        }

        public IFontBuilder MicrophoneSlash()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF131");
        }

        public IFontBuilder Microscope()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF610");
        }

        public IFontBuilder Minus()
        {
            // Minus returns 0xF068 and Plus returns 0xF067, one apart and in reverse of file
            // order. Nothing computes one from the other, so either can be changed on its own.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF068");
        }

        public IFontBuilder MinusCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF056");
        }

        public IFontBuilder MinusSquareSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF146");
        }

        public IFontBuilder Mitten()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7B5");
        }

        public IFontBuilder Mobile()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF10B");
        }

        public IFontBuilder MobileAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3CD");
        }

        public IFontBuilder MoneyBill()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0D6");
        }

        public IFontBuilder MoneyBillAltSolid()
        {
            // MoneyBillAltSolid's 0xF3D1 stands apart from the nearby run MoneyBillWave 0xF53A,
            // MoneyBillWaveAlt 0xF53B, MoneyCheck 0xF53C and MoneyCheckAlt 0xF53D. Those four
            // consecutive values continue through NotEqual, Palette and later names.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3D1");
        }

        public IFontBuilder MoneyBillWave()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF53A");
        }

        public IFontBuilder MoneyBillWaveAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF53B");
        }

        public IFontBuilder MoneyCheck()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF53C");
        }

        public IFontBuilder MoneyCheckAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF53D");
        }

        public IFontBuilder Monument()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5A6");
        }

        public IFontBuilder MoonSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF186");
        }

        public IFontBuilder MortarPestle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5A7");
        }

        public IFontBuilder Mosque()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF678");
        }

        public IFontBuilder Motorcycle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF21C");
        }

        public IFontBuilder Mountain()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6FC");
        }

        public IFontBuilder Mouse()
        {
            // Mouse uses 0xF8CC, which is 0x33, or 51, below 0xF8FF, the upper end of the Basic
            // Multilingual Plane's Private Use Area. A value past 0xF8FF would fall outside that
            // area.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF8CC");
        }

        public IFontBuilder MousePointer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF245");
        }

        public IFontBuilder MugHot()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7B6");
        }

        public IFontBuilder Music()
        {
            // Music's 0xF001 is the smallest value in this file, 1 above 0xF000. The lower end of
            // the range in use therefore still sits well inside an area that starts at 0xE000.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF001");
        }

        public IFontBuilder NetworkWired()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6FF");
        }

        public IFontBuilder Neuter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF22C");
        }

        public IFontBuilder NewspaperSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1EA");
        }

        public IFontBuilder NotEqual()
        {
            // NotEqual's 0xF53E sits in the same consecutive run as the MoneyCheck values, between
            // MoneyCheckAlt's 0xF53D and Palette's 0xF53F, though many other methods come between
            // them in file order.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF53E");
        }

        public IFontBuilder NotesMedical()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF481");
        }

        /// <summary>
        /// ObjectGroupSolid (0xF247) and ObjectUngroupSolid (0xF248) are a consecutive pair. Like
        /// the other Solid-suffixed names, they still pass the same family value as unsuffixed
        /// methods.
        /// </summary>
        public IFontBuilder ObjectGroupSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF247");
        }

        public IFontBuilder ObjectUngroupSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF248");
        }

        public IFontBuilder OilCan()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF613");
        }

        public IFontBuilder Om()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF679");
        }

        public IFontBuilder Otter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF700");
        }

        public IFontBuilder Outdent()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF03B");
        }

        public IFontBuilder Pager()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF815");
        }

        public IFontBuilder PaintBrush()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1FC");
        }

        public IFontBuilder PaintRoller()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5AA");
        }

        public IFontBuilder Palette()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF53F");
        }

        public IFontBuilder Pallet()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF482");
        }

        public IFontBuilder PaperPlaneSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1D8");
        }

        public IFontBuilder Paperclip()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C6");
        }

        public IFontBuilder ParachuteBox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4CD");
        }

        public IFontBuilder Paragraph()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1DD");
        }

        public IFontBuilder Parking()
        {
            // Parking's 0xF540 lies in the same run as Palette (0xF53F) and Percentage (0xF541).
            // The last two hex digits roll from 3F to 40 between Palette and Parking, and the
            // values remain plain consecutive integers.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF540");
        }

        public IFontBuilder Passport()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5AB");
        }

        public IFontBuilder Pastafarianism()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF67B");
        }

        public IFontBuilder Paste()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0EA");
        }

        public IFontBuilder Pause()
        {
            // Pause returns 0xF04C while Play, defined later, returns 0xF04B, one lower. This is
            // another case where file order and value order differ.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF04C");
        }

        public IFontBuilder PauseCircleSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF28B");
        }

        public IFontBuilder Paw()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1B0");
        }

        public IFontBuilder Peace()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF67C");
        }

        public IFontBuilder Pen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF304");
        }

        public IFontBuilder PenAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF305");
        }

        public IFontBuilder PenFancy()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5AC");
        }

        public IFontBuilder PenNib()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5AD");
        }

        public IFontBuilder PenSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF14B");
        }

        public IFontBuilder PencilAlt()
        {
            // PencilAlt (0xF303), Pen (0xF304) and PenAlt (0xF305) are consecutive, but PencilAlt
            // is defined last of the three. Reordering methods in the file has no effect on their
            // values.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF303");
        }

        public IFontBuilder PencilRuler()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5AE");
        }

        public IFontBuilder PeopleCarry()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4CE");
        }

        public IFontBuilder PepperHot()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF816");
        }

        public IFontBuilder Percent()
        {
            // Percent (0xF295) and Percentage (0xF541) have near names but different strings.
            // Merging them into one method would change what one of the two returns.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF295");
        }

        public IFontBuilder Percentage()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF541");
        }

        public IFontBuilder PersonBooth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF756");
        }

        public IFontBuilder Phone()
        {
            // Phone uses 0xF095 and PhoneSquare 0xF098, while PhoneAlt (0xF879) and PhoneSquareAlt
            // (0xF87B) sit far higher. The Alt forms of these names sit about 0x7E4 above their
            // bases, yet no method here relies on that offset.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF095");
        }

        public IFontBuilder PhoneAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF879");
        }

        public IFontBuilder PhoneSlash()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3DD");
        }

        public IFontBuilder PhoneSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF098");
        }

        public IFontBuilder PhoneSquareAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF87B");
        }

        public IFontBuilder PhoneVolume()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2A0");
        }

        public IFontBuilder PhotoVideo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF87C");
        }

        public IFontBuilder PiggyBank()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4D3");
        }

        public IFontBuilder Pills()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF484");
        }

        public IFontBuilder PizzaSlice()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF818");
        }

        public IFontBuilder PlaceOfWorship()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF67F");
        }

        public IFontBuilder Plane()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF072");
        }

        public IFontBuilder PlaneArrival()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5AF");
        }

        public IFontBuilder PlaneDeparture()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5B0");
        }

        public IFontBuilder Play()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF04B");
        }

        public IFontBuilder PlayCircleSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF144");
        }

        public IFontBuilder Plug()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1E6");
        }

        public IFontBuilder Plus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF067");
        }

        public IFontBuilder PlusCircle()
        {
            // PlusCircle's 0xF055 sits one below MinusCircle's 0xF056, the same gap and order as
            // Plus and Minus, yet each method hard-codes its own string.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF055");
        }

        public IFontBuilder PlusSquareSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0FE");
        }

        public IFontBuilder Podcast()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2CE");
        }

        public IFontBuilder Poll()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF681");
        }

        public IFontBuilder PollH()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF682");
        }

        public IFontBuilder Poo()
        {
            // Poo (0xF2FE) and Poop (0xF619) differ by one letter in their names and by 0x31B, or
            // 795, in value. A rename between them changes the glyph passed on.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2FE");
        }

        public IFontBuilder PooStorm()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF75A");
        }

        public IFontBuilder Poop()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF619");
        }

        public IFontBuilder Portrait()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3E0");
        }

        public IFontBuilder PoundSign()
        {
            // PoundSign (0xF154), RupeeSign (0xF156) and RubleSign (0xF158) step by 2. Their order
            // by value differs from their order in the file, where RubleSign comes before
            // RupeeSign.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF154");
        }

        public IFontBuilder PowerOff()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF011");
        }

        public IFontBuilder Pray()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF683");
        }

        public IFontBuilder PrayingHands()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF684");
        }

        public IFontBuilder Prescription()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5B1");
        }

        public IFontBuilder PrescriptionBottle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF485");
        }

        public IFontBuilder PrescriptionBottleAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF486");
        }

        public IFontBuilder Print()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF02F");
        }

        public IFontBuilder Procedures()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF487");
        }

        public IFontBuilder ProjectDiagram()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF542");
        }

        public IFontBuilder PuzzlePiece()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF12E");
        }

        public IFontBuilder Qrcode()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF029");
        }

        public IFontBuilder Question()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF128");
        }

        public IFontBuilder QuestionCircleSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF059");
        }

        public IFontBuilder Quidditch()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF458");
        }

        public IFontBuilder QuoteLeft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF10D");
        }

        public IFontBuilder QuoteRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF10E");
        }

        public IFontBuilder Quran()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF687");
        }

        public IFontBuilder Radiation()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7B9");
        }

        public IFontBuilder RadiationAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7BA");
        }

        public IFontBuilder Rainbow()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF75B");
        }

        public IFontBuilder Random()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF074");
        }

        public IFontBuilder Receipt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF543");
        }

        public IFontBuilder RecordVinyl()
        {
            // RecordVinyl's 0xF8D9 is the largest value here. Together with Music's 0xF001, it
            // bounds the values in use to 0xF001 through 0xF8D9, a span of 0x8D8, or 2264.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF8D9");
        }

        public IFontBuilder Recycle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1B8");
        }

        public IFontBuilder Redo()
        {
            // Redo is 0xF01E and RedoAlt 0xF2F9, so the Alt form is again a separate literal
            // rather than an offset from the base.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF01E");
        }

        public IFontBuilder RedoAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2F9");
        }

        public IFontBuilder RegisteredSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF25D");
        }

        public IFontBuilder RemoveFormat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF87D");
        }

        public IFontBuilder Reply()
        {
            // Reply returns 0xF3E5 while ReplyAll returns the lower 0xF122. The longer name does
            // not imply a later value.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3E5");
        }

        public IFontBuilder ReplyAll()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF122");
        }

        public IFontBuilder Republican()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF75E");
        }

        public IFontBuilder Restroom()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7BD");
        }

        public IFontBuilder Retweet()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF079");
        }

        public IFontBuilder Ribbon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4D6");
        }

        public IFontBuilder Ring()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF70B");
        }

        public IFontBuilder Road()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF018");
        }

        public IFontBuilder Robot()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF544");
        }

        public IFontBuilder Rocket()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF135");
        }

        public IFontBuilder Route()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4D7");
        }

        public IFontBuilder Rss()
        {
            // Rss uses 0xF09E and RssSquare 0xF143. As with PenSquare and PhoneSquare, the Square
            // form has its own unrelated value.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF09E");
        }

        public IFontBuilder RssSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF143");
        }

        public IFontBuilder RubleSign()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF158");
        }

        public IFontBuilder Ruler()
        {
            // Ruler, RulerCombined, RulerHorizontal and RulerVertical take 0xF545 to 0xF548 in
            // file order, and School follows with 0xF549. Here name order and value order happen
            // to match, which in much of the file they do not.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF545");
        }

        public IFontBuilder RulerCombined()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF546");
        }

        public IFontBuilder RulerHorizontal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF547");
        }

        public IFontBuilder RulerVertical()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF548");
        }

        public IFontBuilder Running()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF70C");
        }

        public IFontBuilder RupeeSign()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF156");
        }

        public IFontBuilder SadCrySolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5B3");
        }

        public IFontBuilder SadTearSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5B4");
        }

        public IFontBuilder Satellite()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7BF");
        }

        public IFontBuilder SatelliteDish()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7C0");
        }

        public IFontBuilder SaveSolid()
        {
            // SaveSolid's 0xF0C7 is another Solid-suffixed method whose only difference from its
            // neighbours is the glyph string. Dropping the suffix would not change the family it
            // passes.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C7");
        }

        public IFontBuilder School()
        {
            // School is the last method in the region. A method added after it keeps the pattern
            // only by passing FontFamily.FontAwesomeSolid itself, since each method names its
            // family directly rather than reading it from a shared field.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF549");
        }

        #endregion FontAwesomeSolid interface
    }
}
