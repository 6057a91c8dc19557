/*
 * Declares a contract of parameterless methods that each return IFontBuilder, so a caller picks an
 * entry only by which method it calls and then keeps configuring through the returned builder. The
 * interface holds no state and sets no call order; any state or sequencing lives in the type that
 * implements it and in IFontBuilder. Because it extends IFluentInterface, an implementing type
 * must satisfy both contracts, and it will not compile until every member declared here is
 * implemented.
 */
using FluentPDF.Common;

namespace FluentPDF.Text.FontAwesome
{
    /// <summary>
    /// The members have no access modifiers, so each one is implicitly public and abstract. An
    /// implementing class must expose each of them as a public method or implement it explicitly.
    /// Adding, removing or renaming any entry breaks every implementer and every caller that names
    /// that entry. None of the members takes a parameter, so no two can be told apart by their
    /// argument lists. Every name must therefore be unique within the interface, or the declaration
    /// fails to compile.
    /// </summary>
    public interface IFontAwesomeSolid: IFluentInterface
    {
	    /// <summary>
	    /// Like every member below, this returns the builder rather than void, which is what lets a
	    /// call such as x.Ad() sit in the middle of a fluent chain. There is no argument to check,
	    /// so null, empty or out-of-range input cannot arise at this level. Any failure can only
	    /// come from the implementation.
	    /// </summary>
	    IFontBuilder Ad();

	    IFontBuilder AddressBookSolid();

	    IFontBuilder AddressCardSolid();

	    IFontBuilder Adjust();

	    IFontBuilder AirFreshener();

	    IFontBuilder AlignCenter();

	    IFontBuilder AlignJustify();

	    IFontBuilder AlignLeft();

	    IFontBuilder AlignRight();

	    IFontBuilder Allergies();

	    IFontBuilder Ambulance();

	    IFontBuilder AmericanSignLanguageInterpreting();

	    IFontBuilder Anchor();

	    IFontBuilder AngleDoubleDown();

	    IFontBuilder AngleDoubleLeft();

	    IFontBuilder AngleDoubleRight();

	    IFontBuilder AngleDoubleUp();

	    IFontBuilder AngleDown();

	    IFontBuilder AngleLeft();

	    IFontBuilder AngleRight();

	    IFontBuilder AngleUp();

	    IFontBuilder AngrySolid();

	    IFontBuilder Ankh();

	    IFontBuilder AppleAlt();

	    IFontBuilder Archive();

	    IFontBuilder Archway();

	    /// <summary>
	    /// Entries such as ArrowAltCircleDownSolid and ArrowCircleDown have identical signatures.
	    /// The compiler therefore cannot flag a caller that reaches for the wrong one, because only
	    /// the name separates them.
	    /// </summary>
	    IFontBuilder ArrowAltCircleDownSolid();

	    IFontBuilder ArrowAltCircleLeftSolid();

	    IFontBuilder ArrowAltCircleRightSolid();

	    IFontBuilder ArrowAltCircleUpSolid();

	    IFontBuilder ArrowCircleDown();

	    IFontBuilder ArrowCircleLeft();

	    IFontBuilder ArrowCircleRight();

	    IFontBuilder ArrowCircleUp();

	    IFontBuilder ArrowDown();

	    IFontBuilder ArrowLeft();

	    IFontBuilder ArrowRight();

	    IFontBuilder ArrowUp();

	    IFontBuilder ArrowsAlt();

	    IFontBuilder ArrowsAltH();

	    IFontBuilder ArrowsAltV();

	    IFontBuilder AssistiveListeningSystems();

	    IFontBuilder Asterisk();

	    IFontBuilder At();

	    IFontBuilder Atlas();

	    IFontBuilder Atom();

	    IFontBuilder AudioDescription();

	    IFontBuilder Award();

	    IFontBuilder Baby();

	    IFontBuilder BabyCarriage();

	    IFontBuilder Backspace();

	    IFontBuilder Backward();

	    IFontBuilder Bacon();

	    IFontBuilder BalanceScale();

	    IFontBuilder BalanceScaleLeft();

	    IFontBuilder BalanceScaleRight();

	    IFontBuilder Ban();

	    IFontBuilder BandAid();

	    IFontBuilder Barcode();

	    IFontBuilder Bars();

	    IFontBuilder BaseballBall();

	    IFontBuilder BasketballBall();

	    IFontBuilder Bath();

	    IFontBuilder BatteryEmpty();

	    IFontBuilder BatteryFull();

	    IFontBuilder BatteryHalf();

	    IFontBuilder BatteryQuarter();

	    IFontBuilder BatteryThreeQuarters();

	    IFontBuilder Bed();

	    IFontBuilder Beer();

	    IFontBuilder BellSolid();

	    IFontBuilder BellSlashSolid();

	    IFontBuilder BezierCurve();

	    IFontBuilder Bible();

	    IFontBuilder Bicycle();

	    IFontBuilder Biking();

	    IFontBuilder Binoculars();

	    IFontBuilder Biohazard();

	    IFontBuilder BirthdayCake();

	    IFontBuilder Blender();

	    IFontBuilder BlenderPhone();

	    IFontBuilder Blind();

	    IFontBuilder Blog();

	    IFontBuilder Bold();

	    IFontBuilder Bolt();

	    IFontBuilder Bomb();

	    IFontBuilder Bone();

	    IFontBuilder Bong();

	    IFontBuilder Book();

	    IFontBuilder BookDead();

	    IFontBuilder BookMedical();

	    IFontBuilder BookOpen();

	    IFontBuilder BookReader();

	    IFontBuilder BookmarkSolid();

	    IFontBuilder BorderAll();

	    IFontBuilder BorderNone();

	    IFontBuilder BorderStyle();

	    IFontBuilder BowlingBall();

	    IFontBuilder Box();

	    IFontBuilder BoxOpen();

	    IFontBuilder Boxes();

	    IFontBuilder Braille();

	    IFontBuilder Brain();

	    IFontBuilder BreadSlice();

	    IFontBuilder Briefcase();

	    IFontBuilder BriefcaseMedical();

	    IFontBuilder BroadcastTower();

	    IFontBuilder Broom();

	    IFontBuilder Brush();

	    IFontBuilder Bug();

	    IFontBuilder BuildingSolid();

	    IFontBuilder Bullhorn();

	    IFontBuilder Bullseye();

	    IFontBuilder Burn();

	    IFontBuilder Bus();

	    IFontBuilder BusAlt();

	    IFontBuilder BusinessTime();

	    IFontBuilder Calculator();

	    IFontBuilder CalendarSolid();

	    IFontBuilder CalendarAltSolid();

	    IFontBuilder CalendarCheckSolid();

	    IFontBuilder CalendarDay();

	    IFontBuilder CalendarMinusSolid();

	    IFontBuilder CalendarPlusSolid();

	    IFontBuilder CalendarTimesSolid();

	    IFontBuilder CalendarWeek();

	    IFontBuilder Camera();

	    IFontBuilder CameraRetro();

	    IFontBuilder Campground();

	    IFontBuilder CandyCane();

	    IFontBuilder Cannabis();

	    IFontBuilder Capsules();

	    IFontBuilder Car();

	    IFontBuilder CarAlt();

	    IFontBuilder CarBattery();

	    IFontBuilder CarCrash();

	    IFontBuilder CarSide();

	    IFontBuilder CaretDown();

	    IFontBuilder CaretLeft();

	    IFontBuilder CaretRight();

	    IFontBuilder CaretSquareDownSolid();

	    IFontBuilder CaretSquareLeftSolid();

	    IFontBuilder CaretSquareRightSolid();

	    IFontBuilder CaretSquareUpSolid();

	    IFontBuilder CaretUp();

	    IFontBuilder Carrot();

	    IFontBuilder CartArrowDown();

	    IFontBuilder CartPlus();

	    IFontBuilder CashRegister();

	    IFontBuilder Cat();

	    IFontBuilder Certificate();

	    IFontBuilder Chair();

	    IFontBuilder Chalkboard();

	    IFontBuilder ChalkboardTeacher();

	    IFontBuilder ChargingStation();

	    IFontBuilder ChartArea();

	    IFontBuilder ChartBarSolid();

	    IFontBuilder ChartLine();

	    IFontBuilder ChartPie();

	    IFontBuilder Check();

	    IFontBuilder CheckCircleSolid();

	    IFontBuilder CheckDouble();

	    IFontBuilder CheckSquareSolid();

	    IFontBuilder Cheese();

	    IFontBuilder Chess();

	    IFontBuilder ChessBishop();

	    IFontBuilder ChessBoard();

	    IFontBuilder ChessKing();

	    IFontBuilder ChessKnight();

	    IFontBuilder ChessPawn();

	    IFontBuilder ChessQueen();

	    IFontBuilder ChessRook();

	    IFontBuilder ChevronCircleDown();

	    IFontBuilder ChevronCircleLeft();

	    IFontBuilder ChevronCircleRight();

	    IFontBuilder ChevronCircleUp();

	    IFontBuilder ChevronDown();

	    IFontBuilder ChevronLeft();

	    IFontBuilder ChevronRight();

	    IFontBuilder ChevronUp();

	    IFontBuilder Child();

	    IFontBuilder Church();

	    IFontBuilder CircleSolid();

	    IFontBuilder CircleNotch();

	    IFontBuilder City();

	    IFontBuilder ClinicMedical();

	    IFontBuilder ClipboardSolid();

	    IFontBuilder ClipboardCheck();

	    IFontBuilder ClipboardList();

	    IFontBuilder ClockSolid();

	    IFontBuilder CloneSolid();

	    IFontBuilder ClosedCaptioningSolid();

	    IFontBuilder Cloud();

	    IFontBuilder CloudDownloadAlt();

	    IFontBuilder CloudMeatball();

	    IFontBuilder CloudMoon();

	    IFontBuilder CloudMoonRain();

	    IFontBuilder CloudRain();

	    IFontBuilder CloudShowersHeavy();

	    IFontBuilder CloudSun();

	    IFontBuilder CloudSunRain();

	    IFontBuilder CloudUploadAlt();

	    IFontBuilder Cocktail();

	    IFontBuilder Code();

	    IFontBuilder CodeBranch();

	    IFontBuilder Coffee();

	    IFontBuilder Cog();

	    IFontBuilder Cogs();

	    IFontBuilder Coins();

	    IFontBuilder Columns();

	    IFontBuilder CommentSolid();

	    IFontBuilder CommentAltSolid();

	    IFontBuilder CommentDollar();

	    IFontBuilder CommentDotsSolid();

	    IFontBuilder CommentMedical();

	    IFontBuilder CommentSlash();

	    IFontBuilder CommentsSolid();

	    IFontBuilder CommentsDollar();

	    IFontBuilder CompactDisc();

	    IFontBuilder CompassSolid();

	    IFontBuilder Compress();

	    IFontBuilder CompressAlt();

	    IFontBuilder CompressArrowsAlt();

	    IFontBuilder ConciergeBell();

	    IFontBuilder Cookie();

	    IFontBuilder CookieBite();

	    IFontBuilder CopySolid();

	    IFontBuilder CopyrightSolid();

	    IFontBuilder Couch();

	    IFontBuilder CreditCardSolid();

	    IFontBuilder Crop();

	    IFontBuilder CropAlt();

	    IFontBuilder Cross();

	    IFontBuilder Crosshairs();

	    IFontBuilder Crow();

	    IFontBuilder Crown();

	    IFontBuilder Crutch();

	    IFontBuilder Cube();

	    IFontBuilder Cubes();

	    IFontBuilder Cut();

	    IFontBuilder Database();

	    IFontBuilder Deaf();

	    IFontBuilder Democrat();

	    IFontBuilder Desktop();

	    IFontBuilder Dharmachakra();

	    IFontBuilder Diagnoses();

	    IFontBuilder Dice();

	    /// <summary>
	    /// DiceD20 and DiceD6 differ only in the digits of their names. C# identifiers may contain
	    /// digits after the first character, so these are ordinary method declarations that need no
	    /// special handling by implementers.
	    /// </summary>
	    IFontBuilder DiceD20();

	    IFontBuilder DiceD6();

	    IFontBuilder DiceFive();

	    IFontBuilder DiceFour();

	    IFontBuilder DiceOne();

	    IFontBuilder DiceSix();

	    IFontBuilder DiceThree();

	    IFontBuilder DiceTwo();

	    IFontBuilder DigitalTachograph();

	    IFontBuilder Directions();

	    IFontBuilder Divide();

	    IFontBuilder DizzySolid();

	    IFontBuilder Dna();

	    IFontBuilder Dog();

	    IFontBuilder DollarSign();

	    IFontBuilder Dolly();

	    IFontBuilder DollyFlatbed();

	    IFontBuilder Donate();

	    IFontBuilder DoorClosed();

	    IFontBuilder DoorOpen();

	    IFontBuilder DotCircleSolid();

	    IFontBuilder Dove();

	    IFontBuilder Download();

	    IFontBuilder DraftingCompass();

	    IFontBuilder Dragon();

	    IFontBuilder DrawPolygon();

	    IFontBuilder Drum();

	    IFontBuilder DrumSteelpan();

	    IFontBuilder DrumstickBite();

	    IFontBuilder Dumbbell();

	    IFontBuilder Dumpster();

	    IFontBuilder DumpsterFire();

	    IFontBuilder Dungeon();

	    IFontBuilder EditSolid();

	    IFontBuilder Egg();

	    IFontBuilder Eject();

	    IFontBuilder EllipsisH();

	    IFontBuilder EllipsisV();

	    IFontBuilder EnvelopeSolid();

	    IFontBuilder EnvelopeOpenSolid();

	    IFontBuilder EnvelopeOpenText();

	    IFontBuilder EnvelopeSquare();

	    /// <summary>
	    /// This parameterless Equals neither overrides nor hides object.Equals(object), because the
	    /// parameter lists differ; it is a separate overload. As a result, x.Equals() binds here
	    /// and returns a builder, while x.Equals(y) still binds to the inherited object method and
	    /// returns bool. An implementing class that also overrides Equals(object) must keep the two
	    /// apart. Code that expects a bool from Equals must pass an argument, or it will get a
	    /// builder instead.
	    /// </summary>
	    IFontBuilder Equals();

	    IFontBuilder Eraser();

	    IFontBuilder Ethernet();

	    IFontBuilder EuroSign();

	    IFontBuilder ExchangeAlt();

	    IFontBuilder Exclamation();

	    IFontBuilder ExclamationCircle();

	    IFontBuilder ExclamationTriangle();

	    IFontBuilder Expand();

	    IFontBuilder ExpandAlt();

	    IFontBuilder ExpandArrowsAlt();

	    IFontBuilder ExternalLinkAlt();

	    IFontBuilder ExternalLinkSquareAlt();

	    IFontBuilder EyeSolid();

	    IFontBuilder EyeDropper();

	    IFontBuilder EyeSlashSolid();

	    IFontBuilder Fan();

	    IFontBuilder FastBackward();

	    IFontBuilder FastForward();

	    IFontBuilder Fax();

	    IFontBuilder Feather();

	    IFontBuilder FeatherAlt();

	    IFontBuilder Female();

	    IFontBuilder FighterJet();

	    IFontBuilder FileSolid();

	    IFontBuilder FileAltSolid();

	    IFontBuilder FileArchiveSolid();

	    IFontBuilder FileAudioSolid();

	    IFontBuilder FileCodeSolid();

	    IFontBuilder FileContract();

	    IFontBuilder FileCsv();

	    IFontBuilder FileDownload();

	    IFontBuilder FileExcelSolid();

	    IFontBuilder FileExport();

	    IFontBuilder FileImageSolid();

	    IFontBuilder FileImport();

	    IFontBuilder FileInvoice();

	    IFontBuilder FileInvoiceDollar();

	    IFontBuilder FileMedical();

	    IFontBuilder FileMedicalAlt();

	    IFontBuilder FilePdfSolid();

	    IFontBuilder FilePowerpointSolid();

	    IFontBuilder FilePrescription();

	    IFontBuilder FileSignature();

	    IFontBuilder FileUpload();

	    IFontBuilder FileVideoSolid();

	    IFontBuilder FileWordSolid();

	    IFontBuilder Fill();

	    IFontBuilder FillDrip();

	    IFontBuilder Film();

	    IFontBuilder Filter();

	    IFontBuilder Fingerprint();

	    IFontBuilder Fire();

	    IFontBuilder FireAlt();

	    IFontBuilder FireExtinguisher();

	    IFontBuilder FirstAid();

	    IFontBuilder Fish();

	    IFontBuilder FistRaised();

	    IFontBuilder FlagSolid();

	    IFontBuilder FlagCheckered();

	    IFontBuilder FlagUsa();

	    IFontBuilder Flask();

	    IFontBuilder FlushedSolid();

	    IFontBuilder FolderSolid();

	    IFontBuilder FolderMinus();

	    IFontBuilder FolderOpenSolid();

	    IFontBuilder FolderPlus();

	    IFontBuilder Font();

	    IFontBuilder FontAwesomeLogoFullSolid();

	    IFontBuilder FootballBall();

	    IFontBuilder Forward();

	    IFontBuilder Frog();

	    IFontBuilder FrownSolid();

	    IFontBuilder FrownOpenSolid();

	    IFontBuilder FunnelDollar();

	    IFontBuilder FutbolSolid();

	    IFontBuilder Gamepad();

	    IFontBuilder GasPump();

	    IFontBuilder Gavel();

	    IFontBuilder GemSolid();

	    IFontBuilder Genderless();

	    IFontBuilder Ghost();

	    IFontBuilder Gift();

	    IFontBuilder Gifts();

	    IFontBuilder GlassCheers();

	    IFontBuilder GlassMartini();

	    IFontBuilder GlassMartiniAlt();

	    IFontBuilder GlassWhiskey();

	    IFontBuilder Glasses();

	    IFontBuilder Globe();

	    IFontBuilder GlobeAfrica();

	    IFontBuilder GlobeAmericas();

	    IFontBuilder GlobeAsia();

	    IFontBuilder GlobeEurope();

	    IFontBuilder GolfBall();

	    IFontBuilder Gopuram();

	    IFontBuilder GraduationCap();

	    IFontBuilder GreaterThan();

	    IFontBuilder GreaterThanEqual();

	    IFontBuilder GrimaceSolid();

	    IFontBuilder GrinSolid();

	    IFontBuilder GrinAltSolid();

	    IFontBuilder GrinBeamSolid();

	    IFontBuilder GrinBeamSweatSolid();

	    IFontBuilder GrinHeartsSolid();

	    IFontBuilder GrinSquintSolid();

	    IFontBuilder GrinSquintTearsSolid();

	    IFontBuilder GrinStarsSolid();

	    IFontBuilder GrinTearsSolid();

	    IFontBuilder GrinTongueSolid();

	    IFontBuilder GrinTongueSquintSolid();

	    IFontBuilder GrinTongueWinkSolid();

	    IFontBuilder GrinWinkSolid();

	    IFontBuilder GripHorizontal();

	    IFontBuilder GripLines();

	    IFontBuilder GripLinesVertical();

	    IFontBuilder GripVertical();

	    IFontBuilder Guitar();

	    IFontBuilder HSquare();

	    IFontBuilder Hamburger();

	    IFontBuilder Hammer();

	    IFontBuilder Hamsa();

	    IFontBuilder HandHolding();

	    IFontBuilder HandHoldingHeart();

	    IFontBuilder HandHoldingUsd();

	    IFontBuilder HandLizardSolid();

	    IFontBuilder HandMiddleFinger();

	    IFontBuilder HandPaperSolid();

	    IFontBuilder HandPeaceSolid();

	    IFontBuilder HandPointDownSolid();

	    IFontBuilder HandPointLeftSolid();

	    IFontBuilder HandPointRightSolid();

	    IFontBuilder HandPointUpSolid();

	    IFontBuilder HandPointerSolid();

	    IFontBuilder HandRockSolid();

	    IFontBuilder HandScissorsSolid();

	    IFontBuilder HandSpockSolid();

	    IFontBuilder Hands();

	    IFontBuilder HandsHelping();

	    IFontBuilder HandshakeSolid();

	    IFontBuilder Hanukiah();

	    IFontBuilder HardHat();

	    IFontBuilder Hashtag();

	    IFontBuilder HatCowboy();

	    IFontBuilder HatCowboySide();

	    IFontBuilder HatWizard();

	    IFontBuilder Haykal();

	    IFontBuilder HddSolid();

	    IFontBuilder Heading();

	    IFontBuilder Headphones();

	    IFontBuilder HeadphonesAlt();

	    IFontBuilder Headset();

	    IFontBuilder HeartSolid();

	    IFontBuilder HeartBroken();

	    IFontBuilder Heartbeat();

	    IFontBuilder Helicopter();

	    IFontBuilder Highlighter();

	    IFontBuilder Hiking();

	    IFontBuilder Hippo();

	    IFontBuilder History();

	    IFontBuilder HockeyPuck();

	    IFontBuilder HollyBerry();

	    IFontBuilder Home();

	    IFontBuilder Horse();

	    IFontBuilder HorseHead();

	    IFontBuilder HospitalSolid();

	    IFontBuilder HospitalAlt();

	    IFontBuilder HospitalSymbol();

	    IFontBuilder HotTub();

	    IFontBuilder Hotdog();

	    IFontBuilder Hotel();

	    IFontBuilder HourglassSolid();

	    IFontBuilder HourglassEnd();

	    IFontBuilder HourglassHalf();

	    IFontBuilder HourglassStart();

	    IFontBuilder HouseDamage();

	    IFontBuilder Hryvnia();

	    IFontBuilder ICursor();

	    IFontBuilder IceCream();

	    IFontBuilder Icicles();

	    IFontBuilder Icons();

	    IFontBuilder IdBadgeSolid();

	    IFontBuilder IdCardSolid();

	    IFontBuilder IdCardAlt();

	    IFontBuilder Igloo();

	    IFontBuilder ImageSolid();

	    IFontBuilder ImagesSolid();

	    IFontBuilder Inbox();

	    IFontBuilder Indent();

	    IFontBuilder Industry();

	    IFontBuilder Infinity();

	    IFontBuilder Info();

	    IFontBuilder InfoCircle();

	    IFontBuilder Italic();

	    IFontBuilder Jedi();

	    IFontBuilder Joint();

	    IFontBuilder JournalWhills();

	    IFontBuilder Kaaba();

	    IFontBuilder Key();

	    IFontBuilder KeyboardSolid();

	    IFontBuilder Khanda();

	    IFontBuilder KissSolid();

	    IFontBuilder KissBeamSolid();

	    IFontBuilder KissWinkHeartSolid();

	    IFontBuilder KiwiBird();

	    IFontBuilder Landmark();

	    IFontBuilder Language();

	    IFontBuilder Laptop();

	    IFontBuilder LaptopCode();

	    IFontBuilder LaptopMedical();

	    IFontBuilder LaughSolid();

	    IFontBuilder LaughBeamSolid();

	    IFontBuilder LaughSquintSolid();

	    IFontBuilder LaughWinkSolid();

	    IFontBuilder LayerGroup();

	    IFontBuilder Leaf();

	    IFontBuilder LemonSolid();

	    IFontBuilder LessThan();

	    IFontBuilder LessThanEqual();

	    IFontBuilder LevelDownAlt();

	    IFontBuilder LevelUpAlt();

	    IFontBuilder LifeRingSolid();

	    IFontBuilder LightbulbSolid();

	    IFontBuilder Link();

	    IFontBuilder LiraSign();

	    IFontBuilder List();

	    IFontBuilder ListAltSolid();

	    IFontBuilder ListOl();

	    IFontBuilder ListUl();

	    IFontBuilder LocationArrow();

	    IFontBuilder Lock();

	    IFontBuilder LockOpen();

	    IFontBuilder LongArrowAltDown();

	    IFontBuilder LongArrowAltLeft();

	    IFontBuilder LongArrowAltRight();

	    IFontBuilder LongArrowAltUp();

	    IFontBuilder LowVision();

	    IFontBuilder LuggageCart();

	    IFontBuilder Magic();

	    IFontBuilder Magnet();

	    IFontBuilder MailBulk();

	    IFontBuilder Male();

	    IFontBuilder MapSolid();

	    IFontBuilder MapMarked();

	    IFontBuilder MapMarkedAlt();

	    IFontBuilder MapMarker();

	    IFontBuilder MapMarkerAlt();

	    IFontBuilder MapPin();

	    IFontBuilder MapSigns();

	    IFontBuilder Marker();

	    IFontBuilder Mars();

	    IFontBuilder MarsDouble();

	    IFontBuilder MarsStroke();

	    IFontBuilder MarsStrokeH();

	    IFontBuilder MarsStrokeV();

	    IFontBuilder Mask();

	    IFontBuilder Medal();

	    IFontBuilder Medkit();

	    IFontBuilder MehSolid();

	    IFontBuilder MehBlankSolid();

	    IFontBuilder MehRollingEyesSolid();

	    IFontBuilder Memory();

	    IFontBuilder Menorah();

	    IFontBuilder Mercury();

	    IFontBuilder Meteor();

	    IFontBuilder Microchip();

	    IFontBuilder Microphone();

	    IFontBuilder MicrophoneAlt();

	    IFontBuilder MicrophoneAltSlash();

	    IFontBuilder MicrophoneSlash();

	    IFontBuilder Microscope();

	    IFontBuilder Minus();

	    IFontBuilder MinusCircle();

	    IFontBuilder MinusSquareSolid();

	    IFontBuilder Mitten();

	    IFontBuilder Mobile();

	    IFontBuilder MobileAlt();

	    IFontBuilder MoneyBill();

	    IFontBuilder MoneyBillAltSolid();

	    IFontBuilder MoneyBillWave();

	    IFontBuilder MoneyBillWaveAlt();

	    IFontBuilder MoneyCheck();

	    IFontBuilder MoneyCheckAlt();

	    IFontBuilder Monument();

	    IFontBuilder MoonSolid();

	    IFontBuilder MortarPestle();

	    IFontBuilder Mosque();

	    IFontBuilder Motorcycle();

	    IFontBuilder Mountain();

	    IFontBuilder Mouse();

	    IFontBuilder MousePointer();

	    IFontBuilder MugHot();

	    IFontBuilder Music();

	    IFontBuilder NetworkWired();

	    IFontBuilder Neuter();

	    IFontBuilder NewspaperSolid();

	    IFontBuilder NotEqual();

	    IFontBuilder NotesMedical();

	    IFontBuilder ObjectGroupSolid();

	    IFontBuilder ObjectUngroupSolid();

	    IFontBuilder OilCan();

	    IFontBuilder Om();

	    IFontBuilder Otter();

	    IFontBuilder Outdent();

	    IFontBuilder Pager();

	    IFontBuilder PaintBrush();

	    IFontBuilder PaintRoller();

	    IFontBuilder Palette();

	    IFontBuilder Pallet();

	    IFontBuilder PaperPlaneSolid();

	    IFontBuilder Paperclip();

	    IFontBuilder ParachuteBox();

	    IFontBuilder Paragraph();

	    IFontBuilder Parking();

	    IFontBuilder Passport();

	    IFontBuilder Pastafarianism();

	    IFontBuilder Paste();

	    IFontBuilder Pause();

	    IFontBuilder PauseCircleSolid();

	    IFontBuilder Paw();

	    IFontBuilder Peace();

	    IFontBuilder Pen();

	    IFontBuilder PenAlt();

	    IFontBuilder PenFancy();

	    IFontBuilder PenNib();

	    IFontBuilder PenSquare();

	    IFontBuilder PencilAlt();

	    IFontBuilder PencilRuler();

	    IFontBuilder PeopleCarry();

	    IFontBuilder PepperHot();

	    IFontBuilder Percent();

	    IFontBuilder Percentage();

	    IFontBuilder PersonBooth();

	    IFontBuilder Phone();

	    IFontBuilder PhoneAlt();

	    IFontBuilder PhoneSlash();

	    IFontBuilder PhoneSquare();

	    IFontBuilder PhoneSquareAlt();

	    IFontBuilder PhoneVolume();

	    IFontBuilder PhotoVideo();

	    IFontBuilder PiggyBank();

	    IFontBuilder Pills();

	    IFontBuilder PizzaSlice();

	    IFontBuilder PlaceOfWorship();

	    IFontBuilder Plane();

	    IFontBuilder PlaneArrival();

	    IFontBuilder PlaneDeparture();

	    IFontBuilder Play();

	    IFontBuilder PlayCircleSolid();

	    IFontBuilder Plug();

	    IFontBuilder Plus();

	    IFontBuilder PlusCircle();

	    IFontBuilder PlusSquareSolid();

	    IFontBuilder Podcast();

	    IFontBuilder Poll();

	    IFontBuilder PollH();

	    IFontBuilder Poo();

	    IFontBuilder PooStorm();

	    IFontBuilder Poop();

	    IFontBuilder Portrait();

	    IFontBuilder PoundSign();

	    IFontBuilder PowerOff();

	    IFontBuilder Pray();

	    IFontBuilder PrayingHands();

	    IFontBuilder Prescription();

	    IFontBuilder PrescriptionBottle();

	    IFontBuilder PrescriptionBottleAlt();

	    IFontBuilder Print();

	    IFontBuilder Procedures();

	    IFontBuilder ProjectDiagram();

	    IFontBuilder PuzzlePiece();

	    IFontBuilder Qrcode();

	    IFontBuilder Question();

	    IFontBuilder QuestionCircleSolid();

	    IFontBuilder Quidditch();

	    IFontBuilder QuoteLeft();

	    IFontBuilder QuoteRight();

	    IFontBuilder Quran();

	    IFontBuilder Radiation();

	    IFontBuilder RadiationAlt();

	    IFontBuilder Rainbow();

	    IFontBuilder Random();

	    IFontBuilder Receipt();

	    IFontBuilder RecordVinyl();

	    IFontBuilder Recycle();

	    IFontBuilder Redo();

	    IFontBuilder RedoAlt();

	    IFontBuilder RegisteredSolid();

	    IFontBuilder RemoveFormat();

	    IFontBuilder Reply();

	    IFontBuilder ReplyAll();

	    IFontBuilder Republican();

	    IFontBuilder Restroom();

	    IFontBuilder Retweet();

	    IFontBuilder Ribbon();

	    IFontBuilder Ring();

	    IFontBuilder Road();

	    IFontBuilder Robot();

	    IFontBuilder Rocket();

	    IFontBuilder Route();

	    IFontBuilder Rss();

	    IFontBuilder RssSquare();

	    IFontBuilder RubleSign();

	    IFontBuilder Ruler();

	    IFontBuilder RulerCombined();

	    IFontBuilder RulerHorizontal();

	    IFontBuilder RulerVertical();

	    IFontBuilder Running();

	    IFontBuilder RupeeSign();

	    IFontBuilder SadCrySolid();

	    IFontBuilder SadTearSolid();

	    IFontBuilder Satellite();

	    IFontBuilder SatelliteDish();

	    IFontBuilder SaveSolid();

	    IFontBuilder School();

	    IFontBuilder Screwdriver();

	    IFontBuilder Scroll();

	    IFontBuilder SdCard();

	    IFontBuilder Search();

	    IFontBuilder SearchDollar();

	    IFontBuilder SearchLocation();

	    IFontBuilder SearchMinus();

	    IFontBuilder SearchPlus();

	    IFontBuilder Seedling();

	    IFontBuilder Server();

	    IFontBuilder Shapes();

	    IFontBuilder Share();

	    IFontBuilder ShareAlt();

	    IFontBuilder ShareAltSquare();

	    IFontBuilder ShareSquareSolid();

	    IFontBuilder ShekelSign();

	    IFontBuilder ShieldAlt();

	    IFontBuilder Ship();

	    IFontBuilder ShippingFast();

	    IFontBuilder ShoePrints();

	    IFontBuilder ShoppingBag();

	    IFontBuilder ShoppingBasket();

	    IFontBuilder ShoppingCart();

	    IFontBuilder Shower();

	    IFontBuilder ShuttleVan();

	    IFontBuilder Sign();

	    IFontBuilder SignInAlt();

	    IFontBuilder SignLanguage();

	    IFontBuilder SignOutAlt();

	    IFontBuilder Signal();

	    IFontBuilder Signature();

	    IFontBuilder SimCard();

	    IFontBuilder Sitemap();

	    IFontBuilder Skating();

	    IFontBuilder Skiing();

	    IFontBuilder SkiingNordic();

	    IFontBuilder Skull();

	    IFontBuilder SkullCrossbones();

	    IFontBuilder Slash();

	    IFontBuilder Sleigh();

	    IFontBuilder SlidersH();

	    IFontBuilder SmileSolid();

	    IFontBuilder SmileBeamSolid();

	    IFontBuilder SmileWinkSolid();

	    IFontBuilder Smog();

	    IFontBuilder Smoking();

	    IFontBuilder SmokingBan();

	    IFontBuilder Sms();

	    IFontBuilder Snowboarding();

	    IFontBuilder SnowflakeSolid();

	    IFontBuilder Snowman();

	    IFontBuilder Snowplow();

	    IFontBuilder Socks();

	    IFontBuilder SolarPanel();

	    IFontBuilder Sort();

	    IFontBuilder SortAlphaDown();

	    IFontBuilder SortAlphaDownAlt();

	    IFontBuilder SortAlphaUp();

	    IFontBuilder SortAlphaUpAlt();

	    IFontBuilder SortAmountDown();

	    IFontBuilder SortAmountDownAlt();

	    IFontBuilder SortAmountUp();

	    IFontBuilder SortAmountUpAlt();

	    IFontBuilder SortDown();

	    IFontBuilder SortNumericDown();

	    IFontBuilder SortNumericDownAlt();

	    IFontBuilder SortNumericUp();

	    IFontBuilder SortNumericUpAlt();

	    IFontBuilder SortUp();

	    IFontBuilder Spa();

	    IFontBuilder SpaceShuttle();

	    IFontBuilder SpellCheck();

	    IFontBuilder Spider();

	    IFontBuilder Spinner();

	    IFontBuilder Splotch();

	    IFontBuilder SprayCan();

	    IFontBuilder SquareSolid();

	    IFontBuilder SquareFull();

	    IFontBuilder SquareRootAlt();

	    IFontBuilder Stamp();

	    IFontBuilder StarSolid();

	    IFontBuilder StarAndCrescent();

	    IFontBuilder StarHalfSolid();

	    IFontBuilder StarHalfAlt();

	    IFontBuilder StarOfDavid();

	    IFontBuilder StarOfLife();

	    IFontBuilder StepBackward();

	    IFontBuilder StepForward();

	    IFontBuilder Stethoscope();

	    IFontBuilder StickyNoteSolid();

	    IFontBuilder Stop();

	    IFontBuilder StopCircleSolid();

	    IFontBuilder Stopwatch();

	    IFontBuilder Store();

	    IFontBuilder StoreAlt();

	    IFontBuilder Stream();

	    IFontBuilder StreetView();

	    IFontBuilder Strikethrough();

	    IFontBuilder Stroopwafel();

	    IFontBuilder Subscript();

	    IFontBuilder Subway();

	    IFontBuilder Suitcase();

	    IFontBuilder SuitcaseRolling();

	    IFontBuilder SunSolid();

	    IFontBuilder Superscript();

	    IFontBuilder SurpriseSolid();

	    IFontBuilder Swatchbook();

	    IFontBuilder Swimmer();

	    IFontBuilder SwimmingPool();

	    IFontBuilder Synagogue();

	    IFontBuilder Sync();

	    IFontBuilder SyncAlt();

	    IFontBuilder Syringe();

	    IFontBuilder Table();

	    IFontBuilder TableTennis();

	    IFontBuilder Tablet();

	    IFontBuilder TabletAlt();

	    IFontBuilder Tablets();

	    IFontBuilder TachometerAlt();

	    IFontBuilder Tag();

	    IFontBuilder Tags();

	    IFontBuilder Tape();

	    IFontBuilder Tasks();

	    IFontBuilder Taxi();

	    IFontBuilder Teeth();

	    IFontBuilder TeethOpen();

	    IFontBuilder TemperatureHigh();

	    IFontBuilder TemperatureLow();

	    IFontBuilder Tenge();

	    IFontBuilder Terminal();

	    IFontBuilder TextHeight();

	    IFontBuilder TextWidth();

	    IFontBuilder Th();

	    IFontBuilder ThLarge();

	    IFontBuilder ThList();

	    IFontBuilder TheaterMasks();

	    IFontBuilder Thermometer();

	    IFontBuilder ThermometerEmpty();

	    IFontBuilder ThermometerFull();

	    IFontBuilder ThermometerHalf();

	    IFontBuilder ThermometerQuarter();

	    IFontBuilder ThermometerThreeQuarters();

	    IFontBuilder ThumbsDownSolid();

	    IFontBuilder ThumbsUpSolid();

	    IFontBuilder Thumbtack();

	    IFontBuilder TicketAlt();

	    IFontBuilder Times();

	    IFontBuilder TimesCircleSolid();

	    IFontBuilder Tint();

	    IFontBuilder TintSlash();

	    IFontBuilder TiredSolid();

	    IFontBuilder ToggleOff();

	    IFontBuilder ToggleOn();

	    IFontBuilder Toilet();

	    IFontBuilder ToiletPaper();

	    IFontBuilder Toolbox();

	    IFontBuilder Tools();

	    IFontBuilder Tooth();

	    IFontBuilder Torah();

	    IFontBuilder ToriiGate();

	    IFontBuilder Tractor();

	    IFontBuilder Trademark();

	    IFontBuilder TrafficLight();

	    IFontBuilder Train();

	    IFontBuilder Tram();

	    IFontBuilder Transgender();

	    IFontBuilder TransgenderAlt();

	    IFontBuilder Trash();

	    IFontBuilder TrashAltSolid();

	    IFontBuilder TrashRestore();

	    IFontBuilder TrashRestoreAlt();

	    IFontBuilder Tree();

	    IFontBuilder Trophy();

	    IFontBuilder Truck();

	    IFontBuilder TruckLoading();

	    IFontBuilder TruckMonster();

	    IFontBuilder TruckMoving();

	    IFontBuilder TruckPickup();

	    IFontBuilder Tshirt();

	    IFontBuilder Tty();

	    IFontBuilder Tv();

	    IFontBuilder Umbrella();

	    IFontBuilder UmbrellaBeach();

	    IFontBuilder Underline();

	    IFontBuilder Undo();

	    IFontBuilder UndoAlt();

	    IFontBuilder UniversalAccess();

	    IFontBuilder University();

	    IFontBuilder Unlink();

	    IFontBuilder Unlock();

	    IFontBuilder UnlockAlt();

	    IFontBuilder Upload();

	    IFontBuilder UserSolid();

	    IFontBuilder UserAlt();

	    IFontBuilder UserAltSlash();

	    IFontBuilder UserAstronaut();

	    IFontBuilder UserCheck();

	    IFontBuilder UserCircleSolid();

	    IFontBuilder UserClock();

	    IFontBuilder UserCog();

	    IFontBuilder UserEdit();

	    IFontBuilder UserFriends();

	    IFontBuilder UserGraduate();

	    IFontBuilder UserInjured();

	    IFontBuilder UserLock();

	    IFontBuilder UserMd();

	    IFontBuilder UserMinus();

	    IFontBuilder UserNinja();

	    IFontBuilder UserNurse();

	    IFontBuilder UserPlus();

	    IFontBuilder UserSecret();

	    IFontBuilder UserShield();

	    IFontBuilder UserSlash();

	    IFontBuilder UserTag();

	    IFontBuilder UserTie();

	    IFontBuilder UserTimes();

	    IFontBuilder Users();

	    IFontBuilder UsersCog();

	    IFontBuilder UtensilSpoon();

	    IFontBuilder Utensils();

	    IFontBuilder VectorSquare();

	    IFontBuilder Venus();

	    IFontBuilder VenusDouble();

	    IFontBuilder VenusMars();

	    IFontBuilder Vial();

	    IFontBuilder Vials();

	    IFontBuilder Video();

	    IFontBuilder VideoSlash();

	    IFontBuilder Vihara();

	    IFontBuilder Voicemail();

	    IFontBuilder VolleyballBall();

	    IFontBuilder VolumeDown();

	    IFontBuilder VolumeMute();

	    IFontBuilder VolumeOff();

	    IFontBuilder VolumeUp();

	    IFontBuilder VoteYea();

	    IFontBuilder VrCardboard();

	    IFontBuilder Walking();

	    IFontBuilder Wallet();

	    IFontBuilder Warehouse();

	    IFontBuilder Water();

	    IFontBuilder WaveSquare();

	    IFontBuilder Weight();

	    IFontBuilder WeightHanging();

	    IFontBuilder Wheelchair();

	    IFontBuilder Wifi();

	    IFontBuilder Wind();

	    IFontBuilder WindowCloseSolid();

	    IFontBuilder WindowMaximizeSolid();

	    IFontBuilder WindowMinimizeSolid();

	    IFontBuilder WindowRestoreSolid();

	    IFontBuilder WineBottle();

	    IFontBuilder WineGlass();

	    IFontBuilder WineGlassAlt();

	    IFontBuilder WonSign();

	    IFontBuilder Wrench();

	    IFontBuilder XRay();

	    IFontBuilder YenSign();

	    /// <summary>
	    /// The last entry has no special role. Declaration order inside an interface does not
	    /// affect binding or dispatch, so new members can be inserted anywhere in the list without
	    /// changing how existing calls resolve.
	    /// </summary>
	    IFontBuilder YinYang();
    }
}
