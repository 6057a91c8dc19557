/*
 * Gives the solid icon style a fluent entry point per icon: each method wraps one character in a
 * new FontBuilder that draws with the FontAwesomeSolid family. Every method takes the same path.
 * It passes the builder's pdfBuilder field, FontFamily.FontAwesomeSolid and a one-character string
 * to the FontBuilder constructor, then returns the result as IFontBuilder so the caller can keep
 * chaining calls. No method here reads or writes any other state, and no call order among them
 * matters. Which glyph is drawn depends on the font's mapping for that character, not on the
 * method's name.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
    internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        /// <summary>
        /// Each call runs `new`, so every call returns a separate FontBuilder instance. Calling
        /// Screwdriver twice gives two distinct builders, both sharing the pdfBuilder reference
        /// this object holds.
        /// </summary>
        public IFontBuilder Screwdriver()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF54A");
        }

        /// <summary>
        /// Scroll has the same one-line body as every method here. Only the escaped character
        /// differs, so a wrong literal changes the drawn glyph without any compile error.
        /// </summary>
        public IFontBuilder Scroll()
        {
            // 0xF70E is 61440 + 1792 + 14 = 63246. That lies between 57344 (U+E000) and 63743
            // (U+F8FF), so it falls in the Unicode Private Use Area, where meaning comes only from
            // the font.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF70E");
        }

        public IFontBuilder SdCard()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7C2");
        }

        /// <summary>
        /// Search uses the lowest code point in this set, F002. The highest is F891, in SpellCheck.
        /// Every literal here falls between those two values, inside the Private Use Area.
        /// </summary>
        public IFontBuilder Search()
        {
            // The method order is alphabetical by name, not by code point. Search (F002) sits next
            // to SearchDollar (F688), so sorting the literals would reorder the methods.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF002");
        }

        /// <summary>
        /// SearchDollar and SearchLocation use adjacent values, F688 and F689. A one-digit slip
        /// between neighbouring methods like these selects the other glyph and still compiles.
        /// </summary>
        public IFontBuilder SearchDollar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF688");
        }

        public IFontBuilder SearchLocation()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF689");
        }

        /// <summary>
        /// SearchMinus uses F010 while SearchPlus uses F00E, a lower value. Alphabetical order of
        /// the names does not predict numeric order of the literals.
        /// </summary>
        public IFontBuilder SearchMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF010");
        }

        public IFontBuilder SearchPlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF00E");
        }

        public IFontBuilder Seedling()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4D8");
        }

        public IFontBuilder Server()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF233");
        }

        public IFontBuilder Shapes()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF61F");
        }

        public IFontBuilder Share()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF064");
        }

        /// <summary>
        /// ShareAlt (F1E0) and ShareAltSquare (F1E1) differ by one in the last hex digit, so each
        /// literal must be copied exactly rather than derived from its neighbour.
        /// </summary>
        public IFontBuilder ShareAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1E0");
        }

        public IFontBuilder ShareAltSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1E1");
        }

        /// <summary>
        /// The Solid suffix exists only in the method name. The family argument is the same
        /// FontFamily.FontAwesomeSolid that every other method in this file passes.
        /// </summary>
        public IFontBuilder ShareSquareSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF14D");
        }

        public IFontBuilder ShekelSign()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF20B");
        }

        public IFontBuilder ShieldAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3ED");
        }

        public IFontBuilder Ship()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF21A");
        }

        public IFontBuilder ShippingFast()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF48B");
        }

        public IFontBuilder ShoePrints()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF54B");
        }

        /// <summary>
        /// ShoppingBag and ShoppingBasket take consecutive values, F290 and F291. ShoppingCart
        /// below uses F07A, far from both, so methods with similar names can have distant literals.
        /// </summary>
        public IFontBuilder ShoppingBag()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF290");
        }

        public IFontBuilder ShoppingBasket()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF291");
        }

        public IFontBuilder ShoppingCart()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF07A");
        }

        public IFontBuilder Shower()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2CC");
        }

        public IFontBuilder ShuttleVan()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5B6");
        }

        public IFontBuilder Sign()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4D9");
        }

        /// <summary>
        /// SignInAlt uses F2F6 and SignOutAlt uses F2F5, one lower. The In/Out pair is not numbered
        /// in name order.
        /// </summary>
        public IFontBuilder SignInAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2F6");
        }

        public IFontBuilder SignLanguage()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2A7");
        }

        public IFontBuilder SignOutAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2F5");
        }

        public IFontBuilder Signal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF012");
        }

        public IFontBuilder Signature()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5B7");
        }

        public IFontBuilder SimCard()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7C4");
        }

        /// <summary>
        /// Sitemap, like the others, constructs the builder directly with no lookup table. Adding
        /// an icon means adding another method of this form with the new character.
        /// </summary>
        public IFontBuilder Sitemap()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0E8");
        }

        public IFontBuilder Skating()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7C5");
        }

        public IFontBuilder Skiing()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7C9");
        }

        public IFontBuilder SkiingNordic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7CA");
        }

        public IFontBuilder Skull()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF54C");
        }

        public IFontBuilder SkullCrossbones()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF714");
        }

        public IFontBuilder Slash()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF715");
        }

        public IFontBuilder Sleigh()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7CC");
        }

        public IFontBuilder SlidersH()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1DE");
        }

        /// <summary>
        /// SmileSolid, SmileBeamSolid and SmileWinkSolid all carry the Solid suffix. They still
        /// call the constructor in exactly the same way as unsuffixed methods such as Smog.
        /// </summary>
        public IFontBuilder SmileSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF118");
        }

        public IFontBuilder SmileBeamSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5B8");
        }

        public IFontBuilder SmileWinkSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4DA");
        }

        public IFontBuilder Smog()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF75F");
        }

        public IFontBuilder Smoking()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF48D");
        }

        public IFontBuilder SmokingBan()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF54D");
        }

        /// <summary>
        /// Sms passes F7CD. No method in this file checks that pdfBuilder is set, so whatever state
        /// that field has is handed unchanged to each new FontBuilder.
        /// </summary>
        public IFontBuilder Sms()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7CD");
        }

        public IFontBuilder Snowboarding()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7CE");
        }

        /// <summary>
        /// SnowflakeSolid keeps the suffix convention while Snowman and Snowplow nearby do not.
        /// Both forms produce FontAwesomeSolid builders.
        /// </summary>
        public IFontBuilder SnowflakeSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2DC");
        }

        public IFontBuilder Snowman()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7D0");
        }

        public IFontBuilder Snowplow()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7D2");
        }

        public IFontBuilder Socks()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF696");
        }

        public IFontBuilder SolarPanel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5BA");
        }

        /// <summary>
        /// Sort opens a run of fifteen Sort methods. The base forms use values from F0DC to F163,
        /// and the six Alt forms use values from F881 to F887.
        /// </summary>
        public IFontBuilder Sort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0DC");
        }

        public IFontBuilder SortAlphaDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF15D");
        }

        /// <summary>
        /// SortAlphaDownAlt is F881 and SortAlphaDown is F15D, which differ by 0x724. The other
        /// five Alt and base pairs (AlphaUp, AmountDown, AmountUp, NumericDown, NumericUp) show
        /// that same gap, but each literal is still written out in full.
        /// </summary>
        public IFontBuilder SortAlphaDownAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF881");
        }

        public IFontBuilder SortAlphaUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF15E");
        }

        public IFontBuilder SortAlphaUpAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF882");
        }

        public IFontBuilder SortAmountDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF160");
        }

        public IFontBuilder SortAmountDownAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF884");
        }

        public IFontBuilder SortAmountUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF161");
        }

        public IFontBuilder SortAmountUpAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF885");
        }

        /// <summary>
        /// SortDown (F0DD) and SortUp (F0DE) are adjacent, and Sort itself is F0DC. That places
        /// these three in consecutive values even though other Sort methods lie between them in the
        /// file.
        /// </summary>
        public IFontBuilder SortDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0DD");
        }

        public IFontBuilder SortNumericDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF162");
        }

        public IFontBuilder SortNumericDownAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF886");
        }

        public IFontBuilder SortNumericUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF163");
        }

        public IFontBuilder SortNumericUpAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF887");
        }

        public IFontBuilder SortUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0DE");
        }

        public IFontBuilder Spa()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5BB");
        }

        public IFontBuilder SpaceShuttle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF197");
        }

        public IFontBuilder SpellCheck()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF891");
        }

        public IFontBuilder Spider()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF717");
        }

        public IFontBuilder Spinner()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF110");
        }

        public IFontBuilder Splotch()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5BC");
        }

        public IFontBuilder SprayCan()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5BD");
        }

        /// <summary>
        /// SquareSolid and SquareFull differ only in the character passed (F0C8 and F45C).
        /// FontBuilder gets no other hint of style.
        /// </summary>
        public IFontBuilder SquareSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C8");
        }

        public IFontBuilder SquareFull()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF45C");
        }

        public IFontBuilder SquareRootAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF698");
        }

        public IFontBuilder Stamp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5BF");
        }

        /// <summary>
        /// StarSolid (F005) and StarHalfSolid (F089) use the suffix. StarHalfAlt (F5C0) uses a
        /// separate character, so the Half variants are distinct glyphs reached by distinct code
        /// points.
        /// </summary>
        public IFontBuilder StarSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF005");
        }

        public IFontBuilder StarAndCrescent()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF699");
        }

        public IFontBuilder StarHalfSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF089");
        }

        public IFontBuilder StarHalfAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C0");
        }

        public IFontBuilder StarOfDavid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF69A");
        }

        public IFontBuilder StarOfLife()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF621");
        }

        public IFontBuilder StepBackward()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF048");
        }

        public IFontBuilder StepForward()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF051");
        }

        public IFontBuilder Stethoscope()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0F1");
        }

        public IFontBuilder StickyNoteSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF249");
        }

        public IFontBuilder Stop()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF04D");
        }

        /// <summary>
        /// StopCircleSolid follows the same constructor call as Stop above it. Only the literal
        /// F28D and the name differ.
        /// </summary>
        public IFontBuilder StopCircleSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF28D");
        }
        /// <summary>
        /// Stopwatch passes F2F2. SyncAlt further down uses F2F1, one lower, despite the
        /// alphabetical distance between them.
        /// </summary>
        public IFontBuilder Stopwatch()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2F2");
        }

        public IFontBuilder Store()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF54E");
        }

        public IFontBuilder StoreAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF54F");
        }

        public IFontBuilder Stream()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF550");
        }

        public IFontBuilder StreetView()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF21D");
        }

        public IFontBuilder Strikethrough()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0CC");
        }

        public IFontBuilder Stroopwafel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF551");
        }

        /// <summary>
        /// Subscript uses F12C and Superscript uses F12B. The pair is adjacent, with Super one
        /// lower, so swapping their literals would silently exchange the glyphs.
        /// </summary>
        public IFontBuilder Subscript()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF12C");
        }

        public IFontBuilder Subway()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF239");
        }

        public IFontBuilder Suitcase()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0F2");
        }

        public IFontBuilder SuitcaseRolling()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C1");
        }

        public IFontBuilder SunSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF185");
        }

        public IFontBuilder Superscript()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF12B");
        }

        /// <summary>
        /// SurpriseSolid passes F5C2, and Swatchbook, Swimmer and SwimmingPool continue with F5C3,
        /// F5C4 and F5C5. This is a rare run where name order and numeric order agree.
        /// </summary>
        public IFontBuilder SurpriseSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C2");
        }

        public IFontBuilder Swatchbook()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C3");
        }

        public IFontBuilder Swimmer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C4");
        }

        public IFontBuilder SwimmingPool()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C5");
        }

        public IFontBuilder Synagogue()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF69B");
        }

        /// <summary>
        /// Sync uses F021, an early value, while SyncAlt uses F2F1. The Alt form is not numerically
        /// next to its base.
        /// </summary>
        public IFontBuilder Sync()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF021");
        }

        public IFontBuilder SyncAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2F1");
        }

        public IFontBuilder Syringe()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF48E");
        }

        public IFontBuilder Table()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0CE");
        }

        public IFontBuilder TableTennis()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF45D");
        }

        public IFontBuilder Tablet()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF10A");
        }

        public IFontBuilder TabletAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3FA");
        }

        /// <summary>
        /// Tablets, Tablet and TabletAlt all return independent builders. Their names differ by a
        /// letter, but their literals (F490, F10A, F3FA) are unrelated.
        /// </summary>
        public IFontBuilder Tablets()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF490");
        }

        public IFontBuilder TachometerAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3FD");
        }

        public IFontBuilder Tag()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF02B");
        }

        public IFontBuilder Tags()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF02C");
        }

        public IFontBuilder Tape()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4DB");
        }

        public IFontBuilder Tasks()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0AE");
        }

        public IFontBuilder Taxi()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1BA");
        }

        public IFontBuilder Teeth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF62E");
        }

        public IFontBuilder TeethOpen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF62F");
        }

        public IFontBuilder TemperatureHigh()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF769");
        }

        public IFontBuilder TemperatureLow()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF76B");
        }

        public IFontBuilder Tenge()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7D7");
        }

        public IFontBuilder Terminal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF120");
        }

        public IFontBuilder TextHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF034");
        }

        public IFontBuilder TextWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF035");
        }

        /// <summary>
        /// Th returns a FontAwesomeSolid builder for F00A. ThLarge (F009) and ThList (F00B) sit on
        /// either side of it numerically.
        /// </summary>
        public IFontBuilder Th()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF00A");
        }

        public IFontBuilder ThLarge()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF009");
        }

        public IFontBuilder ThList()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF00B");
        }

        public IFontBuilder TheaterMasks()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF630");
        }

        public IFontBuilder Thermometer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF491");
        }

        /// <summary>
        /// The Thermometer methods from Empty to ThreeQuarters use F2CB, F2C7, F2C9, F2CA and F2C8.
        /// In name order the values jump around, so no offset can be computed from the fill level
        /// in the name.
        /// </summary>
        public IFontBuilder ThermometerEmpty()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2CB");
        }

        public IFontBuilder ThermometerFull()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2C7");
        }

        public IFontBuilder ThermometerHalf()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2C9");
        }

        public IFontBuilder ThermometerQuarter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2CA");
        }

        public IFontBuilder ThermometerThreeQuarters()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2C8");
        }

        /// <summary>
        /// ThumbsDownSolid uses F165 and ThumbsUpSolid uses F164. As with SignIn and SignOut, the
        /// pair's numeric order is the reverse of what their alphabetical listing suggests.
        /// </summary>
        public IFontBuilder ThumbsDownSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF165");
        }

        public IFontBuilder ThumbsUpSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF164");
        }

        public IFontBuilder Thumbtack()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF08D");
        }

        public IFontBuilder TicketAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF3FF");
        }

        public IFontBuilder Times()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF00D");
        }

        /// <summary>
        /// TimesCircleSolid (F057) keeps the suffix while Times (F00D) above it does not. Both pass
        /// the same family value.
        /// </summary>
        public IFontBuilder TimesCircleSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF057");
        }

        public IFontBuilder Tint()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF043");
        }

        public IFontBuilder TintSlash()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C7");
        }

        public IFontBuilder TiredSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C8");
        }

        /// <summary>
        /// ToggleOff (F204) and ToggleOn (F205) are adjacent, and Off is the lower value.
        /// </summary>
        public IFontBuilder ToggleOff()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF204");
        }

        public IFontBuilder ToggleOn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF205");
        }

        public IFontBuilder Toilet()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7D8");
        }

        public IFontBuilder ToiletPaper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF71E");
        }

        public IFontBuilder Toolbox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF552");
        }

        public IFontBuilder Tools()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7D9");
        }

        public IFontBuilder Tooth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5C9");
        }

        /// <summary>
        /// Torah passes F6A0. Its neighbour ToriiGate passes F6A1, the next value up, matching
        /// their alphabetical order.
        /// </summary>
        public IFontBuilder Torah()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6A0");
        }

        public IFontBuilder ToriiGate()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6A1");
        }

        public IFontBuilder Tractor()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF722");
        }

        public IFontBuilder Trademark()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF25C");
        }

        public IFontBuilder TrafficLight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF637");
        }

        public IFontBuilder Train()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF238");
        }

        public IFontBuilder Tram()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7DA");
        }

        public IFontBuilder Transgender()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF224");
        }

        public IFontBuilder TransgenderAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF225");
        }

        public IFontBuilder Trash()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1F8");
        }

        /// <summary>
        /// TrashAltSolid uses F2ED. TrashRestore and TrashRestoreAlt below use F829 and F82A, so
        /// the Restore pair is numerically far from Trash (F1F8).
        /// </summary>
        public IFontBuilder TrashAltSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2ED");
        }

        public IFontBuilder TrashRestore()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF829");
        }

        public IFontBuilder TrashRestoreAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF82A");
        }

        public IFontBuilder Tree()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1BB");
        }

        public IFontBuilder Trophy()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF091");
        }

        /// <summary>
        /// Truck (F0D1), TruckLoading (F4DE) and TruckMonster (F63B) end the file. Each creates its
        /// own FontBuilder in the same way as every method above.
        /// </summary>
        public IFontBuilder Truck()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0D1");
        }

        public IFontBuilder TruckLoading()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4DE");
        }

        public IFontBuilder TruckMonster()
        {
            // TruckMonster ends the alphabetical run for this class, with a character of F63B. A
            // method added after it should keep the same three constructor arguments in the same
            // order: pdfBuilder, then the family, then the one-character string.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF63B");
        }
    }
}
