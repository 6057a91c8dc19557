/*
 * Turns named icon requests into font builders. Each public method takes no input and passes three
 * things to a new FontBuilder: the instance's pdfBuilder, the FontFamily.FontAwesomeSolid family
 * and a one-character escaped string. The result is returned as IFontBuilder so the caller can
 * keep chaining. No method reads or writes any field besides pdfBuilder, and none keeps the
 * builder it creates, so calls share no state of their own and can be made in any order or
 * repeated. Only the escaped character differs between methods, so the method name is the caller's
 * only way of choosing which character reaches FontBuilder.
 */
namespace FluentPDF.Text.FontAwesome
{
    using FluentPDF.Common;
    using FluentPDF.Enum;
    using FluentPDF.File;
    using FluentPDF.Text;

    internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        /// <summary>
        /// Every call allocates a fresh FontBuilder with new, so two calls give two distinct
        /// objects and nothing here caches or reuses one. Whatever the caller chains onto the
        /// result starts from these three constructor arguments and nothing else.
        /// </summary>
        public IFontBuilder ChevronCircleUp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF139");
        }

        /// <summary>
        /// Because the class is internal, its public members can be reached from another assembly
        /// only through an interface type the class implements, such as the three IFontAwesome
        /// interfaces named in its declaration.
        /// </summary>
        public IFontBuilder ChevronDown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF078");
        }

        /// <summary>
        /// These methods are public and non-virtual, so each one implicitly implements any of the
        /// class's interfaces that declares a parameterless IFontBuilder method with the same name.
        /// If two of those interfaces declare the same name, this one body satisfies both.
        /// </summary>
        public IFontBuilder ChevronLeft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF053");
        }

        /// <summary>
        /// The return type is the IFontBuilder interface rather than FontBuilder itself, so callers
        /// see only the interface's members unless they cast.
        /// </summary>
        public IFontBuilder ChevronRight()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF054");
        }

        public IFontBuilder ChevronUp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF077");
        }

        /// <summary>
        /// this.pdfBuilder is passed through unchanged and is not checked here. If it is null, the
        /// FontBuilder constructor receives null, and that constructor alone decides what happens
        /// next.
        /// </summary>
        public IFontBuilder Child()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1AE");
        }

        public IFontBuilder Church()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF51D");
        }

        /// <summary>
        /// The Solid suffix in a name selects nothing. CircleSolid and CircleNotch both pass
        /// FontFamily.FontAwesomeSolid, as does every other method in this class body, so the
        /// suffix carries no behaviour of its own.
        /// </summary>
        public IFontBuilder CircleSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF111");
        }

        public IFontBuilder CircleNotch()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1CE");
        }

        public IFontBuilder City()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF64F");
        }

        public IFontBuilder ClinicMedical()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7F2");
        }

        /// <summary>
        /// The methods are ordered alphabetically by base name, with the bare or Solid-suffixed
        /// name placed before longer names that share its prefix, for example ClipboardSolid before
        /// ClipboardCheck and ClipboardList. Keeping that order when adding a method makes a
        /// duplicate name easy to spot.
        /// </summary>
        public IFontBuilder ClipboardSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF328");
        }

        public IFontBuilder ClipboardCheck()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF46C");
        }

        public IFontBuilder ClipboardList()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF46D");
        }

        public IFontBuilder ClockSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF017");
        }

        public IFontBuilder CloneSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF24D");
        }

        public IFontBuilder ClosedCaptioningSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF20A");
        }

        /// <summary>
        /// Cloud starts a run of nine Cloud-prefixed methods whose escapes are not in numeric
        /// order: CloudDownloadAlt uses F381 while the next method, CloudMeatball, uses F73B. So
        /// the character cannot be inferred from a neighbouring method and must be set per method.
        /// </summary>
        public IFontBuilder Cloud()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C2");
        }

        public IFontBuilder CloudDownloadAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF381");
        }

        public IFontBuilder CloudMeatball()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF73B");
        }

        public IFontBuilder CloudMoon()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6C3");
        }

        public IFontBuilder CloudMoonRain()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF73C");
        }

        public IFontBuilder CloudRain()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF73D");
        }

        public IFontBuilder CloudShowersHeavy()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF740");
        }

        public IFontBuilder CloudSun()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6C4");
        }

        public IFontBuilder CloudSunRain()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF743");
        }

        /// <summary>
        /// CloudUploadAlt's F382 sits next to CloudDownloadAlt's F381 numerically, but the two
        /// methods are far apart in the file. A wrong literal here changes only this method's
        /// output, because no table or lookup links a name to its character.
        /// </summary>
        public IFontBuilder CloudUploadAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF382");
        }

        public IFontBuilder Cocktail()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF561");
        }

        public IFontBuilder Code()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF121");
        }

        public IFontBuilder CodeBranch()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF126");
        }

        public IFontBuilder Coffee()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0F4");
        }

        public IFontBuilder Cog()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF013");
        }

        /// <summary>
        /// Cog and Cogs are separate methods with unrelated escapes (F013 and F085). Nothing is
        /// derived from the singular name, so each literal has to be checked on its own.
        /// </summary>
        public IFontBuilder Cogs()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF085");
        }

        public IFontBuilder Coins()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF51E");
        }

        public IFontBuilder Columns()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0DB");
        }

        /// <summary>
        /// CommentSolid opens a run of eight Comment-prefixed methods that mix suffixed and
        /// unsuffixed names, such as CommentDollar and CommentsSolid. The only difference between
        /// any two of them is the literal handed to FontBuilder.
        /// </summary>
        public IFontBuilder CommentSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF075");
        }

        public IFontBuilder CommentAltSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF27A");
        }

        public IFontBuilder CommentDollar()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF651");
        }

        public IFontBuilder CommentDotsSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4AD");
        }

        public IFontBuilder CommentMedical()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7F5");
        }

        public IFontBuilder CommentSlash()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4B3");
        }

        public IFontBuilder CommentsSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF086");
        }

        public IFontBuilder CommentsDollar()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF653");
        }

        public IFontBuilder CompactDisc()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF51F");
        }

        public IFontBuilder CompassSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF14E");
        }

        /// <summary>
        /// Compress, CompressAlt and CompressArrowsAlt are three distinct methods, not one method
        /// with options. A caller wanting a variant must call the matching name, since none of
        /// these methods takes a parameter.
        /// </summary>
        public IFontBuilder Compress()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF066");
        }

        public IFontBuilder CompressAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF422");
        }

        public IFontBuilder CompressArrowsAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF78C");
        }

        public IFontBuilder ConciergeBell()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF562");
        }

        public IFontBuilder Cookie()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF563");
        }

        public IFontBuilder CookieBite()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF564");
        }

        public IFontBuilder CopySolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C5");
        }

        public IFontBuilder CopyrightSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1F9");
        }

        public IFontBuilder Couch()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4B8");
        }

        public IFontBuilder CreditCardSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF09D");
        }

        public IFontBuilder Crop()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF125");
        }

        public IFontBuilder CropAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF565");
        }

        /// <summary>
        /// These methods throw nothing themselves; the only work they do is the constructor call.
        /// Any exception a caller sees therefore comes from FontBuilder's constructor or from later
        /// calls on the returned builder.
        /// </summary>
        public IFontBuilder Cross()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF654");
        }

        public IFontBuilder Crosshairs()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF05B");
        }

        public IFontBuilder Crow()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF520");
        }

        public IFontBuilder Crown()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF521");
        }

        public IFontBuilder Crutch()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7F7");
        }

        public IFontBuilder Cube()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1B2");
        }

        public IFontBuilder Cubes()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1B3");
        }

        public IFontBuilder Cut()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C4");
        }

        public IFontBuilder Database()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C0");
        }

        /// <summary>
        /// Changing a literal changes the character for every caller of this method at once. There
        /// is no second place mapping Deaf to its character that would also need updating.
        /// </summary>
        public IFontBuilder Deaf()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2A4");
        }

        public IFontBuilder Democrat()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF747");
        }

        public IFontBuilder Desktop()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF108");
        }

        public IFontBuilder Dharmachakra()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF655");
        }

        public IFontBuilder Diagnoses()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF470");
        }

        /// <summary>
        /// Dice and the six Dice-number methods use the consecutive escapes F522 to F528 in the
        /// alphabetical order of their names, not in number order. For example, DiceOne gets F525
        /// and DiceSix gets F526, so the word in the name cannot be used to compute the character.
        /// </summary>
        public IFontBuilder Dice()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF522");
        }

        /// <summary>
        /// DiceD20 sorts before DiceD6 because names are compared character by character and '2'
        /// comes before '6'. The digits are part of the method name, not an argument.
        /// </summary>
        public IFontBuilder DiceD20()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6CF");
        }

        public IFontBuilder DiceD6()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6D1");
        }

        public IFontBuilder DiceFive()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF523");
        }

        public IFontBuilder DiceFour()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF524");
        }

        public IFontBuilder DiceOne()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF525");
        }

        public IFontBuilder DiceSix()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF526");
        }

        public IFontBuilder DiceThree()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF527");
        }

        public IFontBuilder DiceTwo()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF528");
        }

        public IFontBuilder DigitalTachograph()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF566");
        }

        public IFontBuilder Directions()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5EB");
        }

        /// <summary>
        /// Divide follows the same shape as its neighbours. Because it takes no operands, it
        /// returns a builder for a single fixed character rather than computing anything.
        /// </summary>
        public IFontBuilder Divide()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF529");
        }

        public IFontBuilder DizzySolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF567");
        }

        public IFontBuilder Dna()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF471");
        }

        public IFontBuilder Dog()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6D3");
        }

        public IFontBuilder DollarSign()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF155");
        }

        /// <summary>
        /// Dolly and DollyFlatbed use F472 and F474, so the escapes of two adjacent methods can
        /// skip values. An unused value in between does not indicate a missing method.
        /// </summary>
        public IFontBuilder Dolly()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF472");
        }

        public IFontBuilder DollyFlatbed()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF474");
        }

        public IFontBuilder Donate()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4B9");
        }

        public IFontBuilder DoorClosed()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF52A");
        }

        public IFontBuilder DoorOpen()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF52B");
        }

        public IFontBuilder DotCircleSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF192");
        }

        public IFontBuilder Dove()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4BA");
        }

        public IFontBuilder Download()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF019");
        }

        public IFontBuilder DraftingCompass()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF568");
        }

        public IFontBuilder Dragon()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6D5");
        }

        public IFontBuilder DrawPolygon()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5EE");
        }

        public IFontBuilder Drum()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF569");
        }

        public IFontBuilder DrumSteelpan()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF56A");
        }

        public IFontBuilder DrumstickBite()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6D7");
        }

        public IFontBuilder Dumbbell()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF44B");
        }

        /// <summary>
        /// DumpsterFire differs from Dumpster by one in its escape (F794 against F793). Copying a
        /// neighbour's line when adding a method means the literal must still be edited, or both
        /// methods will return the same character.
        /// </summary>
        public IFontBuilder Dumpster()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF793");
        }

        public IFontBuilder DumpsterFire()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF794");
        }

        public IFontBuilder Dungeon()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6D9");
        }

        public IFontBuilder EditSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF044");
        }

        public IFontBuilder Egg()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7FB");
        }

        public IFontBuilder Eject()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF052");
        }

        /// <summary>
        /// EllipsisH and EllipsisV differ only in their escaped character, F141 against F142. The H
        /// and V in the names have no other effect on the FontBuilder that is created.
        /// </summary>
        public IFontBuilder EllipsisH()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF141");
        }

        public IFontBuilder EllipsisV()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF142");
        }

        public IFontBuilder EnvelopeSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0E0");
        }

        public IFontBuilder EnvelopeOpenSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2B6");
        }

        public IFontBuilder EnvelopeOpenText()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF658");
        }

        public IFontBuilder EnvelopeSquare()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF199");
        }

        /// <summary>
        /// Equals() takes no parameters, so it overloads rather than overrides
        /// object.Equals(object). Equality checks such as a.Equals(b), and collections that compare
        /// items, still reach the inherited method, and only a call with no argument reaches this
        /// one.
        /// </summary>
        public IFontBuilder Equals()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF52C");
        }

        public IFontBuilder Eraser()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF12D");
        }

        public IFontBuilder Ethernet()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF796");
        }

        public IFontBuilder EuroSign()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF153");
        }

        public IFontBuilder ExchangeAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF362");
        }

        public IFontBuilder Exclamation()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF12A");
        }

        public IFontBuilder ExclamationCircle()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF06A");
        }

        public IFontBuilder ExclamationTriangle()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF071");
        }

        /// <summary>
        /// Expand, ExpandAlt and ExpandArrowsAlt mirror the three Compress methods in naming, but
        /// their escapes (F065, F424, F31E) do not follow from the Compress ones. Each is written
        /// out independently.
        /// </summary>
        public IFontBuilder Expand()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF065");
        }

        public IFontBuilder ExpandAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF424");
        }

        public IFontBuilder ExpandArrowsAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF31E");
        }

        public IFontBuilder ExternalLinkAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF35D");
        }

        public IFontBuilder ExternalLinkSquareAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF360");
        }

        public IFontBuilder EyeSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF06E");
        }

        public IFontBuilder EyeDropper()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1FB");
        }

        public IFontBuilder EyeSlashSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF070");
        }

        /// <summary>
        /// Fan uses F863, the highest escape in this class body. That shows the literals are not
        /// bounded by the range of their neighbours and are not kept in ascending order.
        /// </summary>
        public IFontBuilder Fan()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF863");
        }

        public IFontBuilder FastBackward()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF049");
        }

        public IFontBuilder FastForward()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF050");
        }

        public IFontBuilder Fax()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1AC");
        }

        public IFontBuilder Feather()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF52D");
        }

        public IFontBuilder FeatherAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF56B");
        }

        public IFontBuilder Female()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF182");
        }

        public IFontBuilder FighterJet()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0FB");
        }

        /// <summary>
        /// FileSolid starts the longest prefix group here. Its unsuffixed members, such as
        /// FileContract and FileCsv, use the same family as the Solid-suffixed ones, so the literal
        /// alone tells the group's methods apart.
        /// </summary>
        public IFontBuilder FileSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF15B");
        }

        public IFontBuilder FileAltSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF15C");
        }

        public IFontBuilder FileArchiveSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C6");
        }

        public IFontBuilder FileAudioSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C7");
        }

        public IFontBuilder FileCodeSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C9");
        }

        public IFontBuilder FileContract()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF56C");
        }

        public IFontBuilder FileCsv()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6DD");
        }

        public IFontBuilder FileDownload()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF56D");
        }

        public IFontBuilder FileExcelSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C3");
        }

        public IFontBuilder FileExport()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF56E");
        }

        public IFontBuilder FileImageSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C5");
        }

        public IFontBuilder FileImport()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF56F");
        }

        public IFontBuilder FileInvoice()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF570");
        }

        public IFontBuilder FileInvoiceDollar()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF571");
        }

        public IFontBuilder FileMedical()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF477");
        }

        public IFontBuilder FileMedicalAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF478");
        }

        /// <summary>
        /// FilePdfSolid returns a builder for one character like every other method. Its name
        /// implies no link to the PDF being built, which reaches FontBuilder only through
        /// pdfBuilder.
        /// </summary>
        public IFontBuilder FilePdfSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C1");
        }

        public IFontBuilder FilePowerpointSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C4");
        }

        public IFontBuilder FilePrescription()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF572");
        }

        public IFontBuilder FileSignature()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF573");
        }

        public IFontBuilder FileUpload()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF574");
        }

        public IFontBuilder FileVideoSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C8");
        }

        public IFontBuilder FileWordSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C2");
        }

        public IFontBuilder Fill()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF575");
        }

        public IFontBuilder FillDrip()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF576");
        }

        public IFontBuilder Film()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF008");
        }

        public IFontBuilder Filter()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0B0");
        }

        public IFontBuilder Fingerprint()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF577");
        }

        public IFontBuilder Fire()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF06D");
        }

        public IFontBuilder FireAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF7E4");
        }

        public IFontBuilder FireExtinguisher()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF134");
        }

        public IFontBuilder FirstAid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF479");
        }

        public IFontBuilder Fish()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF578");
        }

        public IFontBuilder FistRaised()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6DE");
        }

        /// <summary>
        /// FlagSolid, FlagCheckered and FlagUsa keep the bare-name-first ordering: the Solid
        /// variant comes before the longer names even though "Solid" would sort after "Checkered"
        /// and "Usa" alphabetically.
        /// </summary>
        public IFontBuilder FlagSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF024");
        }

        public IFontBuilder FlagCheckered()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF11E");
        }

        public IFontBuilder FlagUsa()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF74D");
        }

        public IFontBuilder Flask()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C3");
        }

        /// <summary>
        /// FlushedSolid is the last method in this class body. A method added after it must follow
        /// the same three-argument constructor call to produce a builder consistent with the rest.
        /// </summary>
        public IFontBuilder FlushedSolid()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeSolid, "\uF579");
        }
    }
}
