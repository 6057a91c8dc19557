/*
 * Supplies glyph entry points for a partial builder. Each public method takes no arguments and
 * returns a new FontBuilder made from three values: the pdfBuilder field, a FontFamily member and
 * a one-character string literal. Methods in the Solid region pass FontFamily.FontAwesomeSolid and
 * those in the Regular region pass FontFamily.FontAwesomeRegular, so the family each returns is
 * set only by that argument, not by the method's name. None of these methods writes any field, so
 * calls need no set order and can be repeated, and each call yields its own builder. Control
 * passes straight to the FontBuilder constructor, and what happens to the character after that is
 * up to FontBuilder.
 */
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
	/// <summary>
	///     The builder to build all FontAwesome fonts.
	/// </summary>
	internal partial class FontAwesomeBuilder : IFontAwesomeBrand, FluentPDF.Common.IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
	{
#region Solid

		/// <summary>
		/// First Solid entry point. Like every method in this region, it is a one-line factory
		/// whose only varying part is the string literal, so a new glyph is added by copying this
		/// shape with a new name and a new escape.
		/// </summary>
		public IFontBuilder TruckMoving()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4DF");
		}

		public IFontBuilder TruckPickup()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF63C");
		}

		/// <summary>
		/// A new FontBuilder is allocated on each call and nothing is cached. Calling Tshirt twice
		/// gives two separate builders, and configuring one does not change the other.
		/// </summary>
		public IFontBuilder Tshirt()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF553");
		}

		public IFontBuilder Tty()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1E4");
		}

		public IFontBuilder Tv()
		{
			// The pdfBuilder field is only read in this file, never assigned, so the returned
			// builder is tied to whatever this instance already holds. No null check is made here;
			// the value is handed on unchanged.
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF26C");
		}

		public IFontBuilder Umbrella()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0E9");
		}

		public IFontBuilder UmbrellaBeach()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5CA");
		}

		public IFontBuilder Underline()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0CD");
		}

		public IFontBuilder Undo()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0E2");
		}

		/// <summary>
		/// UndoAlt is built exactly like Undo above it; only the escape differs. Each method name
		/// maps to one char in one family, and no method shares or reuses another's returned
		/// builder.
		/// </summary>
		public IFontBuilder UndoAlt()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2EA");
		}

		public IFontBuilder UniversalAccess()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF29A");
		}

		public IFontBuilder University()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF19C");
		}

		public IFontBuilder Unlink()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF127");
		}

		public IFontBuilder Unlock()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF09C");
		}

		public IFontBuilder UnlockAlt()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF13E");
		}

		public IFontBuilder Upload()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF093");
		}

		/// <summary>
		/// The Solid suffix in UserSolid, and in UserCircleSolid and the Window…Solid methods
		/// further down, is only part of the name. The family still comes from the
		/// FontFamily.FontAwesomeSolid argument, just as it does for unsuffixed names such as
		/// UserAlt.
		/// </summary>
		public IFontBuilder UserSolid()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF007");
		}

		public IFontBuilder UserAlt()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF406");
		}

		public IFontBuilder UserAltSlash()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4FA");
		}

		public IFontBuilder UserAstronaut()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4FB");
		}

		public IFontBuilder UserCheck()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4FC");
		}

		public IFontBuilder UserCircleSolid()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2BD");
		}

		public IFontBuilder UserClock()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4FD");
		}

		public IFontBuilder UserCog()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4FE");
		}

		public IFontBuilder UserEdit()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4FF");
		}

		public IFontBuilder UserFriends()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF500");
		}

		public IFontBuilder UserGraduate()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF501");
		}

		public IFontBuilder UserInjured()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF728");
		}

		public IFontBuilder UserLock()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF502");
		}

		public IFontBuilder UserMd()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0F0");
		}

		public IFontBuilder UserMinus()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF503");
		}

		public IFontBuilder UserNinja()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF504");
		}

		public IFontBuilder UserNurse()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF82F");
		}

		public IFontBuilder UserPlus()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF234");
		}

		public IFontBuilder UserSecret()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF21B");
		}

		public IFontBuilder UserShield()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF505");
		}

		public IFontBuilder UserSlash()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF506");
		}

		public IFontBuilder UserTag()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF507");
		}

		public IFontBuilder UserTie()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF508");
		}

		public IFontBuilder UserTimes()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF235");
		}

		public IFontBuilder Users()
		{
			// Users returns an IFontBuilder, the interface rather than the concrete FontBuilder,
			// so callers see only the interface's members whatever the constructor sets up.
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0C0");
		}

		public IFontBuilder UsersCog()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF509");
		}

		public IFontBuilder UtensilSpoon()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2E5");
		}

		public IFontBuilder Utensils()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2E7");
		}

		public IFontBuilder VectorSquare()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5CB");
		}

		public IFontBuilder Venus()
		{
			// Venus, VenusDouble and VenusMars all pass FontAwesomeSolid. A method that needs the
			// Regular form of a glyph goes in the Regular region with FontAwesomeRegular; the
			// family cannot be switched on a Solid method at call time here.
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF221");
		}

		public IFontBuilder VenusDouble()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF226");
		}

		public IFontBuilder VenusMars()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF228");
		}

		public IFontBuilder Vial()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF492");
		}

		public IFontBuilder Vials()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF493");
		}

		public IFontBuilder Video()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF03D");
		}

		public IFontBuilder VideoSlash()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4E2");
		}

		public IFontBuilder Vihara()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6A7");
		}

		public IFontBuilder Voicemail()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF897");
		}

		public IFontBuilder VolleyballBall()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF45F");
		}

		public IFontBuilder VolumeDown()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF027");
		}

		public IFontBuilder VolumeMute()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6A9");
		}

		public IFontBuilder VolumeOff()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF026");
		}

		public IFontBuilder VolumeUp()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF028");
		}

		public IFontBuilder VoteYea()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF772");
		}

		public IFontBuilder VrCardboard()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF729");
		}

		public IFontBuilder Walking()
		{
			// These methods write no fields of this object. Any number of calls in any order
			// leaves this builder as it was; only the returned FontBuilder objects differ.
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF554");
		}

		public IFontBuilder Wallet()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF555");
		}

		public IFontBuilder Warehouse()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF494");
		}

		public IFontBuilder Water()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF773");
		}

		public IFontBuilder WaveSquare()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF83E");
		}

		public IFontBuilder Weight()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF496");
		}

		public IFontBuilder WeightHanging()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5CD");
		}

		public IFontBuilder Wheelchair()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF193");
		}

		public IFontBuilder Wifi()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1EB");
		}

		public IFontBuilder Wind()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF72E");
		}

		public IFontBuilder WindowCloseSolid()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF410");
		}

		public IFontBuilder WindowMaximizeSolid()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2D0");
		}

		public IFontBuilder WindowMinimizeSolid()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2D1");
		}

		public IFontBuilder WindowRestoreSolid()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF2D2");
		}

		public IFontBuilder WineBottle()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF72F");
		}

		public IFontBuilder WineGlass()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4E3");
		}

		public IFontBuilder WineGlassAlt()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5CE");
		}

		public IFontBuilder WonSign()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF159");
		}

		public IFontBuilder Wrench()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0AD");
		}

		public IFontBuilder XRay()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF497");
		}

		public IFontBuilder YenSign()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF157");
		}

		/// <summary>
		/// Last Solid method. The #region lines only group code for the editor, so moving a method
		/// across them would change nothing at run time; only the FontFamily argument inside each
		/// method sets the family.
		/// </summary>
		public IFontBuilder YinYang()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF6AD");
		}

#endregion

#region Regular

		/// <summary>
		/// Every method in the Regular region passes FontFamily.FontAwesomeRegular, and every name
		/// here ends in Regular. Some calls are wrapped onto two lines for width only; the
		/// arguments and their order are the same as in the single-line calls.
		/// </summary>
		public IFontBuilder AddressBookRegular()
		{
			// The arguments keep the order pdfBuilder, family, string, the same as in the Solid
			// region. Swapping positions would not match the constructor calls used everywhere
			// else in this file.
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF2B9");
		}

		public IFontBuilder AddressCardRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF2BB");
		}

		/// <summary>
		/// Single-line form of the same call. It builds exactly what the wrapped form in
		/// AddressBookRegular builds, differing only in the literal.
		/// </summary>
		public IFontBuilder AngryRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF556");
		}

		public IFontBuilder ArrowAltCircleDownRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF358");
		}

		public IFontBuilder ArrowAltCircleLeftRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF359");
		}

		public IFontBuilder ArrowAltCircleRightRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF35A");
		}

		public IFontBuilder ArrowAltCircleUpRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF35B");
		}

		public IFontBuilder BellRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0F3");
		}

		public IFontBuilder BellSlashRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1F6");
		}

		public IFontBuilder BookmarkRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF02E");
		}

		public IFontBuilder BuildingRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1AD");
		}

		public IFontBuilder CalendarRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF133");
		}

		public IFontBuilder CalendarAltRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF073");
		}

		public IFontBuilder CalendarCheckRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF274");
		}

		public IFontBuilder CalendarMinusRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF272");
		}

		public IFontBuilder CalendarPlusRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF271");
		}

		public IFontBuilder CalendarTimesRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF273");
		}

		public IFontBuilder CaretSquareDownRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF150");
		}

		public IFontBuilder CaretSquareLeftRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF191");
		}

		public IFontBuilder CaretSquareRightRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF152");
		}

		public IFontBuilder CaretSquareUpRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF151");
		}

		public IFontBuilder ChartBarRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF080");
		}

		public IFontBuilder CheckCircleRegular()
		{
			// Each Regular method returns a new builder just as the Solid ones do. Holding on to
			// the result of CheckCircleRegular and calling the method again gives a second,
			// unrelated FontBuilder.
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF058");
		}

		public IFontBuilder CheckSquareRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF14A");
		}

		public IFontBuilder CircleRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF111");
		}

		public IFontBuilder ClipboardRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF328");
		}

		public IFontBuilder ClockRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF017");
		}

		public IFontBuilder CloneRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF24D");
		}

		public IFontBuilder ClosedCaptioningRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF20A");
		}

		public IFontBuilder CommentRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF075");
		}

		public IFontBuilder CommentAltRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF27A");
		}

		public IFontBuilder CommentDotsRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF4AD");
		}

		public IFontBuilder CommentsRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF086");
		}

		public IFontBuilder CompassRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF14E");
		}

		public IFontBuilder CopyRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0C5");
		}

		public IFontBuilder CopyrightRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1F9");
		}

		public IFontBuilder CreditCardRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF09D");
		}

		public IFontBuilder DizzyRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF567");
		}

		public IFontBuilder DotCircleRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF192");
		}

		public IFontBuilder EditRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF044");
		}

		public IFontBuilder EnvelopeRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0E0");
		}

		public IFontBuilder EnvelopeOpenRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF2B6");
		}

		public IFontBuilder EyeRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF06E");
		}

		public IFontBuilder EyeSlashRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF070");
		}

		public IFontBuilder FileRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF15B");
		}

		public IFontBuilder FileAltRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF15C");
		}

		public IFontBuilder FileArchiveRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF1C6");
		}

		public IFontBuilder FileAudioRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C7");
		}

		public IFontBuilder FileCodeRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C9");
		}

		public IFontBuilder FileExcelRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C3");
		}

		public IFontBuilder FileImageRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C5");
		}

		public IFontBuilder FilePdfRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C1");
		}

		public IFontBuilder FilePowerpointRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF1C4");
		}

		public IFontBuilder FileVideoRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C8");
		}

		public IFontBuilder FileWordRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C2");
		}

		public IFontBuilder FlagRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF024");
		}

		public IFontBuilder FlushedRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF579");
		}

		public IFontBuilder FolderRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF07B");
		}

		public IFontBuilder FolderOpenRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF07C");
		}

		/// <summary>
		/// Despite its name, this method is built the same way as every other Regular method.
		/// Nothing here special-cases it, and it gets the same family and constructor path.
		/// </summary>
		public IFontBuilder FontAwesomeLogoFullRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF4E6");
		}

		public IFontBuilder FrownRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF119");
		}

		public IFontBuilder FrownOpenRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF57A");
		}

		public IFontBuilder FutbolRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1E3");
		}

		public IFontBuilder GemRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF3A5");
		}

		public IFontBuilder GrimaceRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF57F");
		}

		public IFontBuilder GrinRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF580");
		}

		public IFontBuilder GrinAltRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF581");
		}

		public IFontBuilder GrinBeamRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF582");
		}

		public IFontBuilder GrinBeamSweatRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF583");
		}

		public IFontBuilder GrinHeartsRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF584");
		}

		public IFontBuilder GrinSquintRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF585");
		}

		public IFontBuilder GrinSquintTearsRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF586");
		}

		public IFontBuilder GrinStarsRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF587");
		}

		public IFontBuilder GrinTearsRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF588");
		}

		public IFontBuilder GrinTongueRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF589");
		}

		public IFontBuilder GrinTongueSquintRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF58A");
		}

		public IFontBuilder GrinTongueWinkRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF58B");
		}

		public IFontBuilder GrinWinkRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF58C");
		}

		public IFontBuilder HandLizardRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF258");
		}

		public IFontBuilder HandPaperRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF256");
		}

		public IFontBuilder HandPeaceRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF25B");
		}

		public IFontBuilder HandPointDownRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF0A7");
		}

		public IFontBuilder HandPointLeftRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF0A5");
		}

		public IFontBuilder HandPointRightRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF0A4");
		}

		public IFontBuilder HandPointUpRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF0A6");
		}

		public IFontBuilder HandPointerRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF25A");
		}

		public IFontBuilder HandRockRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF255");
		}

		public IFontBuilder HandScissorsRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular,
				"\uF257");
		}

		public IFontBuilder HandSpockRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF259");
		}

		public IFontBuilder HandshakeRegular()
		{
			// HandshakeRegular follows the same three-argument pattern. The string is a single
			// char, so it is never empty and never longer than one UTF-16 unit as passed from
			// here.
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2B5");
		}

		/// <summary>
		/// Last Regular method. Like every method in this file it takes no parameters, so there is
		/// no input to check. Any failure could only come from the FontBuilder constructor it
		/// calls.
		/// </summary>
		public IFontBuilder HddRegular()
		{
			return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0A0");
		}

#endregion
	}
}
