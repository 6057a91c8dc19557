/*
 * Turns named solid-style icon methods into text builders: each method creates and returns a new
 * FontBuilder from the shared pdfBuilder field, the FontAwesomeSolid family and one fixed
 * one-character literal. No method reads or changes any state of this object, so they can be
 * called in any order and any number of times. Repeated calls give separate builders that all
 * point at the same pdfBuilder value. Only the method name and the escaped character differ from
 * one method to the next, so which glyph a method produces rests entirely on its literal.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
    internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        /// <summary>
        /// Because the class is internal, code outside the assembly can reach these public methods
        /// only through the interfaces the class lists. Renaming a method, or changing its
        /// IFontBuilder return type, can break that implementation wherever the member is declared
        /// on one of those interfaces.
        /// </summary>
        public IFontBuilder FolderSolid()
        {
            // A new FontBuilder is built on every call, so two calls to FolderSolid return two
            // distinct objects that share the same pdfBuilder field value. Settings applied to one
            // returned builder are not seen on the other.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf07b");
        }
        public IFontBuilder FolderMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf65d");
        }
        /// <summary>
        /// The Solid suffix on names such as FolderOpenSolid changes only the method name. The
        /// family argument is the same FontAwesomeSolid value that unsuffixed methods like
        /// FolderMinus pass.
        /// </summary>
        public IFontBuilder FolderOpenSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf07c");
        }
        public IFontBuilder FolderPlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf65e");
        }
        /// <summary>
        /// Font returns a builder for one glyph of the solid family, like its neighbours. It
        /// selects no general text font, even though its name alone might suggest that.
        /// </summary>
        public IFontBuilder Font()
        {
            // The arguments go in the order pdfBuilder, family, text. Here the family is the only
            // font choice handed to the builder, so it must stay FontAwesomeSolid for this literal
            // to be read against the solid set.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf031");
        }
        public IFontBuilder FontAwesomeLogoFullSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf4e6");
        }
        public IFontBuilder FootballBall()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf44e");
        }
        /// <summary>
        /// Forward takes no arguments, so the only inputs to the returned builder are the
        /// pdfBuilder, the family and the literal.
        /// </summary>
        public IFontBuilder Forward()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf04e");
        }
        public IFontBuilder Frog()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf52e");
        }
        public IFontBuilder FrownSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf119");
        }
        public IFontBuilder FrownOpenSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf57a");
        }
        public IFontBuilder FunnelDollar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf662");
        }
        public IFontBuilder FutbolSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1e3");
        }
        public IFontBuilder Gamepad()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf11b");
        }
        public IFontBuilder GasPump()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf52f");
        }
        public IFontBuilder Gavel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0e3");
        }
        /// <summary>
        /// Changing this literal changes what GemSolid produces, while renaming the method changes
        /// nothing in the output, because the name is never passed to the builder.
        /// </summary>
        public IFontBuilder GemSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf3a5");
        }
        public IFontBuilder Genderless()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf22d");
        }
        public IFontBuilder Ghost()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6e2");
        }
        public IFontBuilder Gift()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf06b");
        }
        public IFontBuilder Gifts()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf79c");
        }
        public IFontBuilder GlassCheers()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf79f");
        }
        public IFontBuilder GlassMartini()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf000");
        }
        public IFontBuilder GlassMartiniAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf57b");
        }
        public IFontBuilder GlassWhiskey()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7a0");
        }
        public IFontBuilder Glasses()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf530");
        }
        public IFontBuilder Globe()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0ac");
        }
        public IFontBuilder GlobeAfrica()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf57c");
        }
        public IFontBuilder GlobeAmericas()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf57d");
        }
        public IFontBuilder GlobeAsia()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf57e");
        }
        public IFontBuilder GlobeEurope()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7a2");
        }
        public IFontBuilder GolfBall()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf450");
        }
        public IFontBuilder Gopuram()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf664");
        }
        public IFontBuilder GraduationCap()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf19d");
        }
        public IFontBuilder GreaterThan()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf531");
        }
        public IFontBuilder GreaterThanEqual()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf532");
        }
        public IFontBuilder GrimaceSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf57f");
        }
        public IFontBuilder GrinSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf580");
        }
        public IFontBuilder GrinAltSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf581");
        }
        public IFontBuilder GrinBeamSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf582");
        }
        public IFontBuilder GrinBeamSweatSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf583");
        }
        public IFontBuilder GrinHeartsSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf584");
        }
        public IFontBuilder GrinSquintSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf585");
        }
        public IFontBuilder GrinSquintTearsSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf586");
        }
        public IFontBuilder GrinStarsSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf587");
        }
        public IFontBuilder GrinTearsSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf588");
        }
        public IFontBuilder GrinTongueSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf589");
        }
        public IFontBuilder GrinTongueSquintSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf58a");
        }
        public IFontBuilder GrinTongueWinkSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf58b");
        }
        public IFontBuilder GrinWinkSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf58c");
        }
        public IFontBuilder GripHorizontal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf58d");
        }
        public IFontBuilder GripLines()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7a4");
        }
        public IFontBuilder GripLinesVertical()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7a5");
        }
        public IFontBuilder GripVertical()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf58e");
        }
        public IFontBuilder Guitar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7a6");
        }
        public IFontBuilder HSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0fd");
        }
        public IFontBuilder Hamburger()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf805");
        }
        public IFontBuilder Hammer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6e3");
        }
        public IFontBuilder Hamsa()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf665");
        }
        public IFontBuilder HandHolding()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf4bd");
        }
        public IFontBuilder HandHoldingHeart()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf4be");
        }
        public IFontBuilder HandHoldingUsd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf4c0");
        }
        public IFontBuilder HandLizardSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf258");
        }
        public IFontBuilder HandMiddleFinger()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf806");
        }
        public IFontBuilder HandPaperSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf256");
        }
        public IFontBuilder HandPeaceSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf25b");
        }
        public IFontBuilder HandPointDownSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a7");
        }
        public IFontBuilder HandPointLeftSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a5");
        }
        public IFontBuilder HandPointRightSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a4");
        }
        public IFontBuilder HandPointUpSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a6");
        }
        public IFontBuilder HandPointerSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf25a");
        }
        public IFontBuilder HandRockSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf255");
        }
        public IFontBuilder HandScissorsSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf257");
        }
        public IFontBuilder HandSpockSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf259");
        }
        public IFontBuilder Hands()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf4c2");
        }
        public IFontBuilder HandsHelping()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf4c4");
        }
        /// <summary>
        /// HandshakeSolid is spelled with a lowercase s in shake, a different name from Hands or
        /// HandsHelping. Callers must use this exact casing, since C# member names are
        /// case-sensitive.
        /// </summary>
        public IFontBuilder HandshakeSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2b5");
        }
        public IFontBuilder Hanukiah()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6e6");
        }
        public IFontBuilder HardHat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf807");
        }
        public IFontBuilder Hashtag()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf292");
        }
        public IFontBuilder HatCowboy()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf8c0");
        }
        public IFontBuilder HatCowboySide()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf8c1");
        }
        public IFontBuilder HatWizard()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6e8");
        }
        public IFontBuilder Haykal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf666");
        }
        public IFontBuilder HddSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0a0");
        }
        public IFontBuilder Heading()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1dc");
        }
        public IFontBuilder Headphones()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf025");
        }
        public IFontBuilder HeadphonesAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf58f");
        }
        public IFontBuilder Headset()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf590");
        }
        public IFontBuilder HeartSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf004");
        }
        public IFontBuilder HeartBroken()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7a9");
        }
        public IFontBuilder Heartbeat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf21e");
        }
        public IFontBuilder Helicopter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf533");
        }
        public IFontBuilder Highlighter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf591");
        }
        public IFontBuilder Hiking()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6ec");
        }
        public IFontBuilder Hippo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6ed");
        }
        public IFontBuilder History()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1da");
        }
        public IFontBuilder HockeyPuck()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf453");
        }
        public IFontBuilder HollyBerry()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7aa");
        }
        public IFontBuilder Home()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf015");
        }
        public IFontBuilder Horse()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6f0");
        }
        public IFontBuilder HorseHead()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7ab");
        }
        public IFontBuilder HospitalSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0f8");
        }
        public IFontBuilder HospitalAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf47d");
        }
        public IFontBuilder HospitalSymbol()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf47e");
        }
        public IFontBuilder HotTub()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf593");
        }
        public IFontBuilder Hotdog()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf80f");
        }
        public IFontBuilder Hotel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf594");
        }
        public IFontBuilder HourglassSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf254");
        }
        public IFontBuilder HourglassEnd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf253");
        }
        public IFontBuilder HourglassHalf()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf252");
        }
        public IFontBuilder HourglassStart()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf251");
        }
        public IFontBuilder HouseDamage()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6f1");
        }
        public IFontBuilder Hryvnia()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf6f2");
        }
        public IFontBuilder ICursor()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf246");
        }
        public IFontBuilder IceCream()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf810");
        }
        public IFontBuilder Icicles()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7ad");
        }
        public IFontBuilder Icons()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf86d");
        }
        public IFontBuilder IdBadgeSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2c1");
        }
        public IFontBuilder IdCardSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2c2");
        }
        public IFontBuilder IdCardAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf47f");
        }
        public IFontBuilder Igloo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf7ae");
        }
        public IFontBuilder ImageSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf03e");
        }
        public IFontBuilder ImagesSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf302");
        }
        public IFontBuilder Inbox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf01c");
        }
        public IFontBuilder Indent()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf03c");
        }
        public IFontBuilder Industry()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf275");
        }
        public IFontBuilder Infinity()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf534");
        }
        public IFontBuilder Info()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf129");
        }
        public IFontBuilder InfoCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf05a");
        }
        public IFontBuilder Italic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf033");
        }
        public IFontBuilder Jedi()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf669");
        }
        public IFontBuilder Joint()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf595");
        }
        public IFontBuilder JournalWhills()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf66a");
        }
        public IFontBuilder Kaaba()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf66b");
        }
        /// <summary>
        /// Key takes the same three-argument path as every method here. If that constructor's
        /// signature changes, each method in this class needs the same edit, since none of them
        /// shares a helper.
        /// </summary>
        public IFontBuilder Key()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf084");
        }
        public IFontBuilder KeyboardSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf11c");
        }
        public IFontBuilder Khanda()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf66d");
        }
        public IFontBuilder KissSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf596");
        }
        public IFontBuilder KissBeamSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf597");
        }
        public IFontBuilder KissWinkHeartSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf598");
        }
        public IFontBuilder KiwiBird()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf535");
        }
        public IFontBuilder Landmark()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf66f");
        }
        public IFontBuilder Language()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1ab");
        }
        public IFontBuilder Laptop()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf109");
        }
        public IFontBuilder LaptopCode()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5fc");
        }
        public IFontBuilder LaptopMedical()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf812");
        }
        public IFontBuilder LaughSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf599");
        }
        public IFontBuilder LaughBeamSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf59a");
        }
        public IFontBuilder LaughSquintSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf59b");
        }
        public IFontBuilder LaughWinkSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf59c");
        }
        public IFontBuilder LayerGroup()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf5fd");
        }
        public IFontBuilder Leaf()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf06c");
        }
        public IFontBuilder LemonSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf094");
        }
        public IFontBuilder LessThan()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf536");
        }
        public IFontBuilder LessThanEqual()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf537");
        }
        public IFontBuilder LevelDownAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf3be");
        }
        public IFontBuilder LevelUpAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf3bf");
        }
        public IFontBuilder LifeRingSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf1cd");
        }
        public IFontBuilder LightbulbSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0eb");
        }
        public IFontBuilder Link()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0c1");
        }
        public IFontBuilder LiraSign()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf195");
        }
        public IFontBuilder List()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf03a");
        }
        public IFontBuilder ListAltSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf022");
        }
        public IFontBuilder ListOl()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0cb");
        }
        public IFontBuilder ListUl()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf0ca");
        }
        public IFontBuilder LocationArrow()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf124");
        }
        public IFontBuilder Lock()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf023");
        }
        public IFontBuilder LockOpen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf3c1");
        }
        public IFontBuilder LongArrowAltDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf309");
        }
        public IFontBuilder LongArrowAltLeft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf30a");
        }
        public IFontBuilder LongArrowAltRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf30b");
        }
        public IFontBuilder LongArrowAltUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf30c");
        }
        public IFontBuilder LowVision()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf2a8");
        }
        public IFontBuilder LuggageCart()
        {
            // As with every method in this class, the returned builder is not stored on this
            // object, so the caller holds the only reference to it.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uf59d");
        }
    }
}
