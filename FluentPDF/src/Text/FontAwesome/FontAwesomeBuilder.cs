/*
 * Creates text builders for single Font Awesome glyphs, and does no other work. Each parameterless
 * method returns a new FontBuilder built from three values: the IPdfBuilder taken by the
 * constructor, FontFamily.FontAwesomeSolid, and a one-character string literal specific to that
 * method. The pdfBuilder reference is the only state, and it never changes after construction. The
 * methods can therefore be called in any order and any number of times, and each call yields a
 * separate object. Everything beyond choosing these three values happens in FontBuilder and in the
 * fluent calls made on the returned IFontBuilder.
 */
namespace FluentPDF.Text.FontAwesome
{
    using FluentPDF.Common;
    using FluentPDF.Enum;
    using FluentPDF.File;

    internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        #region Fields

        /// <summary>
        /// The single field of the class. It is readonly, so it is set once in the constructor, and
        /// every method passes it unchanged as the first FontBuilder argument. All glyph builders
        /// returned by one instance therefore share the same IPdfBuilder.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;

        #endregion

        /// <summary>
        /// The caller supplies the IPdfBuilder that the returned glyph builders are created
        /// against. This class never creates or replaces one, so the caller decides which builder
        /// the icons belong to.
        /// </summary>
        public FontAwesomeBuilder(IPdfBuilder pdfBuilder)
        {
            // Only the reference is assigned; the object it points to is not copied or checked.
            // Every later FontBuilder this instance creates receives this same reference.
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// This is the first glyph factory method, and all the others in this class share its
        /// shape. It takes no arguments and has no branches, so it has no empty, null or
        /// out-of-range input to handle. It returns the new builder typed as IFontBuilder, which
        /// limits the caller to that interface's members.
        /// </summary>
        public IFontBuilder Ad()
        {
            // The arguments go in the order builder, family, glyph string. Each method below
            // repeats this line and differs only in the literal. To add an icon, copy a method and
            // change its name and literal. Keep the family argument as it is unless a different
            // family is intended.
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf641");
        }

        /// <summary>
        /// The Solid suffix in this name does not change the family argument. It passes
        /// FontAwesomeSolid exactly like the methods without the suffix, such as Ad above.
        /// </summary>
        public IFontBuilder AddressBookSolid()
        {
            // A new expression cannot produce null, so callers need not test the result. If
            // FontBuilder's constructor throws, the exception passes straight through, because
            // this method does not catch it.
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2b9");
        }

        /// <summary>
        /// This method matches AddressBookSolid in everything except the literal. Calling both
        /// gives two unrelated FontBuilder objects that share only the pdfBuilder reference.
        /// </summary>
        public IFontBuilder AddressCardSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2bb");
        }

        public IFontBuilder Adjust()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf042");
        }

        public IFontBuilder AirFreshener()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5d0");
        }

        /// <summary>
        /// These four methods have no shared helper. Changing the family or builder for this group
        /// means editing each method separately.
        /// </summary>
        public IFontBuilder AlignCenter()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf037");
        }

        public IFontBuilder AlignJustify()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf039");
        }

        public IFontBuilder AlignLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf036");
        }

        public IFontBuilder AlignRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf038");
        }

        public IFontBuilder Allergies()
        {
            // The class keeps no record of which glyphs were requested. Calling this method twice
            // creates two FontBuilder objects that are not reference-equal.
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf461");
        }

        public IFontBuilder Ambulance()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0f9");
        }

        public IFontBuilder AmericanSignLanguageInterpreting()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2a3");
        }

        public IFontBuilder Anchor()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf13d");
        }

        /// <summary>
        /// This group differs only in the literal passed. Each literal is written out by hand, and
        /// none is derived from a neighbour's value. Editing one method therefore leaves every
        /// other method's output unchanged.
        /// </summary>
        public IFontBuilder AngleDoubleDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf103");
        }

        public IFontBuilder AngleDoubleLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf100");
        }

        public IFontBuilder AngleDoubleRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf101");
        }

        public IFontBuilder AngleDoubleUp()
        {
            // No method reads or writes anything except the readonly field. Calls from several
            // threads touch no shared mutable state in this class, although whatever FontBuilder
            // does with the shared IPdfBuilder is outside it.
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf102");
        }

        public IFontBuilder AngleDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf107");
        }

        public IFontBuilder AngleLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf104");
        }

        public IFontBuilder AngleRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf105");
        }

        public IFontBuilder AngleUp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf106");
        }

        /// <summary>
        /// Like AddressBookSolid, this name ends in Solid but uses the same family argument as its
        /// unsuffixed neighbours.
        /// </summary>
        public IFontBuilder AngrySolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf556");
        }

        public IFontBuilder Ankh()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf644");
        }

        public IFontBuilder AppleAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5d1");
        }

        public IFontBuilder Archive()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf187");
        }

        public IFontBuilder Archway()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf557");
        }

        /// <summary>
        /// All four methods in this run end in Solid and pass FontAwesomeSolid. Their only
        /// differences are the name and the literal.
        /// </summary>
        public IFontBuilder ArrowAltCircleDownSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf358");
        }

        public IFontBuilder ArrowAltCircleLeftSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf359");
        }

        public IFontBuilder ArrowAltCircleRightSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf35a");
        }

        public IFontBuilder ArrowAltCircleUpSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf35b");
        }

        /// <summary>
        /// This group repeats the pattern without any parameter for direction. Each direction is
        /// its own method with its own fixed literal.
        /// </summary>
        public IFontBuilder ArrowCircleDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0ab");
        }

        public IFontBuilder ArrowCircleLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a8");
        }

        public IFontBuilder ArrowCircleRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a9");
        }

        public IFontBuilder ArrowCircleUp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0aa");
        }

        /// <summary>
        /// These four methods pass different one-character strings and otherwise build identical
        /// FontBuilder objects. Swapping two literals would swap the icons without any compile
        /// error, so verify each value against its name when editing.
        /// </summary>
        public IFontBuilder ArrowDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf063");
        }

        public IFontBuilder ArrowLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf060");
        }

        public IFontBuilder ArrowRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf061");
        }

        public IFontBuilder ArrowUp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf062");
        }

        public IFontBuilder ArrowsAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0b2");
        }

        /// <summary>
        /// This method and ArrowsAltV differ only in the final letter of the name and in the
        /// literal. The code itself does not relate them any further.
        /// </summary>
        public IFontBuilder ArrowsAltH()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf337");
        }

        public IFontBuilder ArrowsAltV()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf338");
        }

        public IFontBuilder AssistiveListeningSystems()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2a2");
        }

        public IFontBuilder Asterisk()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf069");
        }

        /// <summary>
        /// Short method names here carry no special handling. This method builds its FontBuilder
        /// exactly as the longer-named ones do.
        /// </summary>
        public IFontBuilder At()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1fa");
        }

        public IFontBuilder Atlas()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf558");
        }

        public IFontBuilder Atom()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5d2");
        }

        public IFontBuilder AudioDescription()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf29e");
        }

        public IFontBuilder Award()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf559");
        }

        /// <summary>
        /// The builder is returned immediately, with nothing set on it except the three constructor
        /// values. Any size, colour or placement must be applied through IFontBuilder calls chained
        /// after this one.
        /// </summary>
        public IFontBuilder Baby()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf77c");
        }

        public IFontBuilder BabyCarriage()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf77d");
        }

        public IFontBuilder Backspace()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf55a");
        }

        public IFontBuilder Backward()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf04a");
        }

        public IFontBuilder Bacon()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7e5");
        }

        /// <summary>
        /// This method and the two that follow have related names, but there is no base method that
        /// they call. Each creates its own FontBuilder directly.
        /// </summary>
        public IFontBuilder BalanceScale()
        {   
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf24e");
        }

        public IFontBuilder BalanceScaleLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf515");
        }

        public IFontBuilder BalanceScaleRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf516");
        }

        /// <summary>
        /// No input is validated here because there is none. The only value that varies between
        /// calls is the pdfBuilder field, which is fixed per instance.
        /// </summary>
        public IFontBuilder Ban()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf05e");
        }

        public IFontBuilder BandAid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf462");
        }

        public IFontBuilder Barcode()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf02a");
        }

        public IFontBuilder Bars()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0c9");
        }

        public IFontBuilder BaseballBall()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf433");
        }

        public IFontBuilder BasketballBall()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf434");
        }

        public IFontBuilder Bath()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2cd");
        }

        /// <summary>
        /// This group has five methods and no parameter for charge level. Choosing a level means
        /// choosing the method, and each method passes its own literal.
        /// </summary>
        public IFontBuilder BatteryEmpty()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf244");
        }

        public IFontBuilder BatteryFull()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf240");
        }

        public IFontBuilder BatteryHalf()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf242");
        }

        public IFontBuilder BatteryQuarter()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf243");
        }

        public IFontBuilder BatteryThreeQuarters()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf241");
        }

        /// <summary>
        /// Like every method shown, this one uses the FontAwesomeSolid member of FontFamily. This
        /// class never passes any other member of that enum.
        /// </summary>
        public IFontBuilder Bed()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf236");
        }

        public IFontBuilder Beer()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0fc");
        }

        /// <summary>
        /// The Solid suffix here does not change the family argument, which is the same as for
        /// methods without it.
        /// </summary>
        public IFontBuilder BellSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0f3");
        }

        /// <summary>
        /// This method pairs with BellSolid by name only. The two methods share no code, and each
        /// passes its own single-character literal.
        /// </summary>
        public IFontBuilder BellSlashSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1f6");
        }

        public IFontBuilder BezierCurve()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf55b");
        }

        public IFontBuilder Bible()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf647");
        }

        public IFontBuilder Bicycle()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf206");
        }

        public IFontBuilder Biking()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf84a");
        }

        public IFontBuilder Binoculars()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1e5");
        }

        public IFontBuilder Biohazard()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf780");
        }

        public IFontBuilder BirthdayCake()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1fd");
        }

        public IFontBuilder Blender()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf517");
        }

        public IFontBuilder BlenderPhone()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6b6");
        }

        public IFontBuilder Blind()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf29d");
        }

        public IFontBuilder Blog()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf781");
        }

        /// <summary>
        /// Despite the name, this method does not set a text weight. It creates a glyph builder
        /// with a fixed literal, exactly like its neighbours.
        /// </summary>
        public IFontBuilder Bold()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf032");
        }

        public IFontBuilder Bolt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0e7");
        }

        public IFontBuilder Bomb()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1e2");
        }

        public IFontBuilder Bone()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5d7");
        }

        public IFontBuilder Bong()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf55c");
        }

        /// <summary>
        /// The five methods beginning with Book each stand alone. Removing one affects no other
        /// method in this class.
        /// </summary>
        public IFontBuilder Book()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf02d");
        }

        public IFontBuilder BookDead()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6b7");
        }

        public IFontBuilder BookMedical()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7e6");
        }

        public IFontBuilder BookOpen()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf518");
        }

        public IFontBuilder BookReader()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5da");
        }

        /// <summary>
        /// BookmarkSolid follows the same shape as the other Solid-suffixed methods: same builder,
        /// same family, and its own literal.
        /// </summary>
        public IFontBuilder BookmarkSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf02e");
        }

        /// <summary>
        /// These three methods return builders that differ only in glyph string. Any border or
        /// style behaviour belongs to later calls on the returned IFontBuilder, not to this class.
        /// </summary>
        public IFontBuilder BorderAll()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf84c");
        }

        public IFontBuilder BorderNone()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf850");
        }

        public IFontBuilder BorderStyle()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf853");
        }

        public IFontBuilder BowlingBall()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf436");
        }

        /// <summary>
        /// The value built here is fixed at compile time, so repeated calls always pass an equal
        /// literal to FontBuilder.
        /// </summary>
        public IFontBuilder Box()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf466");
        }

        public IFontBuilder BoxOpen()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf49e");
        }

        public IFontBuilder Boxes()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf468");
        }

        public IFontBuilder Braille()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2a1");
        }

        public IFontBuilder Brain()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5dc");
        }

        public IFontBuilder BreadSlice()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7ec");
        }

        public IFontBuilder Briefcase()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0b1");
        }

        public IFontBuilder BriefcaseMedical()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf469");
        }

        public IFontBuilder BroadcastTower()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf519");
        }

        public IFontBuilder Broom()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf51a");
        }

        public IFontBuilder Brush()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf55d");
        }

        public IFontBuilder Bug()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf188");
        }

        /// <summary>
        /// The Solid suffix in this name does not alter the arguments passed; the family is the
        /// same as for Broom or Bus around it.
        /// </summary>
        public IFontBuilder BuildingSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1ad");
        }

        public IFontBuilder Bullhorn()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a1");
        }

        public IFontBuilder Bullseye()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf140");
        }

        public IFontBuilder Burn()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf46a");
        }

        /// <summary>
        /// This method and BusAlt produce builders that are alike except for the literal. The Alt
        /// in the name has no separate code path.
        /// </summary>
        public IFontBuilder Bus()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf207");
        }

        public IFontBuilder BusAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf55e");
        }

        public IFontBuilder BusinessTime()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf64a");
        }

        /// <summary>
        /// This method repeats the single-statement pattern; there is no lookup table, so each
        /// icon's value lives only in its own method.
        /// </summary>
        public IFontBuilder Calculator()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1ec");
        }

        /// <summary>
        /// Most of this group end in Solid, but CalendarDay and CalendarWeek do not. All of them
        /// still pass FontAwesomeSolid, so the suffix says nothing about the family chosen in this
        /// code.
        /// </summary>
        public IFontBuilder CalendarSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf133");
        }

        public IFontBuilder CalendarAltSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf073");
        }

        public IFontBuilder CalendarCheckSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf274");
        }

        public IFontBuilder CalendarDay()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf783");
        }

        public IFontBuilder CalendarMinusSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf272");
        }

        public IFontBuilder CalendarPlusSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf271");
        }

        public IFontBuilder CalendarTimesSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf273");
        }

        public IFontBuilder CalendarWeek()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf784");
        }

        /// <summary>
        /// Each call allocates a new FontBuilder. Code that needs the same icon many times can
        /// reuse one returned builder instead of calling this method repeatedly.
        /// </summary>
        public IFontBuilder Camera()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf030");
        }

        public IFontBuilder CameraRetro()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf083");
        }

        public IFontBuilder Campground()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6bb");
        }

        public IFontBuilder CandyCane()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf786");
        }

        public IFontBuilder Cannabis()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf55f");
        }

        public IFontBuilder Capsules()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf46b");
        }

        /// <summary>
        /// There are five methods here named after Car, and each has a separate literal. Nothing
        /// ties them together in code beyond the shared builder and family arguments.
        /// </summary>
        public IFontBuilder Car()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1b9");
        }

        public IFontBuilder CarAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5de");
        }

        public IFontBuilder CarBattery()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5df");
        }

        public IFontBuilder CarCrash()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5e1");
        }

        public IFontBuilder CarSide()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5e4");
        }

        /// <summary>
        /// No parameter selects the caret's direction. Each of the four directions, plus the square
        /// variants further down, is its own method with its own literal.
        /// </summary>
        public IFontBuilder CaretDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0d7");
        }

        public IFontBuilder CaretLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0d9");
        }

        public IFontBuilder CaretRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0da");
        }

        /// <summary>
        /// These four methods end in Solid and keep the standard argument order: builder, family,
        /// literal.
        /// </summary>
        public IFontBuilder CaretSquareDownSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf150");
        }

        public IFontBuilder CaretSquareLeftSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf191");
        }

        public IFontBuilder CaretSquareRightSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf152");
        }

        public IFontBuilder CaretSquareUpSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf151");
        }

        public IFontBuilder CaretUp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0d8");
        }

        public IFontBuilder Carrot()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf787");
        }

        /// <summary>
        /// The returned builder is independent of any earlier call on this instance. Order of calls
        /// between these methods never matters.
        /// </summary>
        public IFontBuilder CartArrowDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf218");
        }

        public IFontBuilder CartPlus()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf217");
        }

        public IFontBuilder CashRegister()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf788");
        }

        public IFontBuilder Cat()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6be");
        }

        public IFontBuilder Certificate()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a3");
        }

        public IFontBuilder Chair()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6c0");
        }

        public IFontBuilder Chalkboard()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf51b");
        }

        public IFontBuilder ChalkboardTeacher()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf51c");
        }

        public IFontBuilder ChargingStation()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5e7");
        }

        /// <summary>
        /// ChartBarSolid is the only method in this run of four that ends in Solid. All four pass
        /// the same family and differ only in the literal.
        /// </summary>
        public IFontBuilder ChartArea()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1fe");
        }

        public IFontBuilder ChartBarSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf080");
        }

        public IFontBuilder ChartLine()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf201");
        }

        public IFontBuilder ChartPie()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf200");
        }

        /// <summary>
        /// Both Solid-suffixed and unsuffixed names appear in this group. In each case the
        /// FontBuilder receives FontAwesomeSolid and a single-character literal.
        /// </summary>
        public IFontBuilder Check()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf00c");
        }

        public IFontBuilder CheckCircleSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf058");
        }

        public IFontBuilder CheckDouble()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf560");
        }

        public IFontBuilder CheckSquareSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf14a");
        }

        public IFontBuilder Cheese()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7ef");
        }

        /// <summary>
        /// This group has seven methods, one per name, with no shared piece parameter. Mixing up
        /// two literals would compile without error, so each value must be checked against its
        /// name.
        /// </summary>
        public IFontBuilder Chess()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf439");
        }

        public IFontBuilder ChessBishop()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf43a");
        }

        public IFontBuilder ChessBoard()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf43c");
        }

        public IFontBuilder ChessKing()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf43f");
        }

        public IFontBuilder ChessKnight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf441");
        }

        public IFontBuilder ChessPawn()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf443");
        }

        public IFontBuilder ChessQueen()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf445");
        }

        public IFontBuilder ChessRook()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf447");
        }

        /// <summary>
        /// This group of three closes the class with the same pattern; the class holds no cleanup
        /// or disposal step, so an instance can simply be dropped after use.
        /// </summary>
        public IFontBuilder ChevronCircleDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf13a");
        }

        public IFontBuilder ChevronCircleLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf137");
        }

        /// <summary>
        /// As with every method in the class, only the literal distinguishes this result. The
        /// pdfBuilder and family arguments are identical to those of all the methods above.
        /// </summary>
        public IFontBuilder ChevronCircleRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uf138");
        }
    }
}
