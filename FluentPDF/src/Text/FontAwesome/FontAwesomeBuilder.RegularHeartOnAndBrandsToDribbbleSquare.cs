/*
 * Turns named icon requests into text builders. Each method pairs one Font Awesome font family
 * with a one-character string and passes both, with this instance's pdfBuilder, to a new
 * FontBuilder. The caller then keeps configuring that builder through IFontBuilder. The methods
 * take no arguments and keep no state of their own, so they can be called in any order and any
 * number of times. The only value they share is pdfBuilder, which every returned builder receives.
 * Methods ending in Regular pass FontFamily.FontAwesomeRegular, and every method from Z500px to
 * the end passes FontFamily.FontAwesomeBrand.
 */
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Text.FontAwesome
{
    internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        /// <summary>
        /// Every member of this class has this shape: no parameters, no branching and one
        /// allocation. The result is typed as IFontBuilder, so callers chain further settings on it
        /// rather than on this builder. Calling the same method twice gives two separate
        /// FontBuilder objects that share only the pdfBuilder reference, so callers should not rely
        /// on reference equality between results.
        /// </summary>
        public IFontBuilder HeartRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF004");
        }

        /// <summary>
        /// Members are ordered by name, not by code point. HospitalRegular (U+F0F8) follows
        /// HeartRegular (U+F004), and then HourglassRegular jumps to U+F254. A new icon should be
        /// placed by its name, and its character checked on its own rather than guessed from its
        /// neighbours.
        /// </summary>
        public IFontBuilder HospitalRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0F8");
        }

        public IFontBuilder HourglassRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF254");
        }

        /// <summary>
        /// IdBadgeRegular and IdCardRegular happen to sit at the adjacent values U+F2C1 and U+F2C2.
        /// Nothing in the code links the two methods, so changing one escape leaves the other
        /// untouched.
        /// </summary>
        public IFontBuilder IdBadgeRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2C1");
        }

        public IFontBuilder IdCardRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2C2");
        }

        public IFontBuilder ImageRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF03E");
        }

        /// <summary>
        /// ImageRegular and ImagesRegular differ by one letter, yet they use U+F03E and U+F302, so
        /// similar names give no hint about the character. Each escape must be copied exactly. A
        /// single wrong hex digit still compiles and quietly hands the builder a different
        /// character.
        /// </summary>
        public IFontBuilder ImagesRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF302");
        }

        public IFontBuilder KeyboardRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF11C");
        }

        /// <summary>
        /// The Kiss variants use the consecutive values U+F596, U+F597 and U+F598, and the Laugh
        /// variants below continue at U+F599 through U+F59C. Elsewhere in the class the values jump
        /// around, so a character should never be computed from a method's position.
        /// </summary>
        public IFontBuilder KissRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF596");
        }

        public IFontBuilder KissBeamRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF597");
        }

        public IFontBuilder KissWinkHeartRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF598");
        }

        public IFontBuilder LaughRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF599");
        }

        public IFontBuilder LaughBeamRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF59A");
        }

        public IFontBuilder LaughSquintRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF59B");
        }

        public IFontBuilder LaughWinkRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF59C");
        }

        public IFontBuilder LemonRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF094");
        }

        public IFontBuilder LifeRingRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1CD");
        }

        public IFontBuilder LightbulbRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0EB");
        }

        public IFontBuilder ListAltRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF022");
        }

        public IFontBuilder MapRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF279");
        }

        /// <summary>
        /// MehRegular sits at U+F11A, while MehBlankRegular and MehRollingEyesRegular sit at U+F5A4
        /// and U+F5A5. A base icon and its variants need not have nearby characters.
        /// </summary>
        public IFontBuilder MehRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF11A");
        }

        public IFontBuilder MehBlankRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5A4");
        }

        public IFontBuilder MehRollingEyesRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5A5");
        }

        /// <summary>
        /// MinusSquareRegular uses U+F146 and PlusSquareRegular uses U+F0FE. Paired names do not
        /// mean paired values, so each escape has to be checked separately when edited.
        /// </summary>
        public IFontBuilder MinusSquareRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF146");
        }

        public IFontBuilder MoneyBillAltRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF3D1");
        }

        public IFontBuilder MoonRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF186");
        }

        public IFontBuilder NewspaperRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1EA");
        }

        /// <summary>
        /// ObjectGroupRegular and ObjectUngroupRegular take the adjacent values U+F247 and U+F248,
        /// and StickyNoteRegular further down takes U+F249. That closeness comes only from the
        /// escapes themselves; the methods share no code.
        /// </summary>
        public IFontBuilder ObjectGroupRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF247");
        }

        public IFontBuilder ObjectUngroupRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF248");
        }

        public IFontBuilder PaperPlaneRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1D8");
        }

        /// <summary>
        /// PauseCircleRegular (U+F28B) and StopCircleRegular (U+F28D) are close in value, but
        /// PlayCircleRegular uses U+F144. None of these methods calls another, so editing one
        /// escape cannot affect the others.
        /// </summary>
        public IFontBuilder PauseCircleRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF28B");
        }

        public IFontBuilder PlayCircleRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF144");
        }

        public IFontBuilder PlusSquareRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0FE");
        }

        /// <summary>
        /// QuestionCircleRegular (U+F059) and TimesCircleRegular (U+F057) share the Circle naming
        /// but are two different characters passed under the same Regular family.
        /// </summary>
        public IFontBuilder QuestionCircleRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF059");
        }

        public IFontBuilder RegisteredRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF25D");
        }

        public IFontBuilder SadCryRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5B3");
        }

        public IFontBuilder SadTearRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5B4");
        }

        public IFontBuilder SaveRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0C7");
        }

        public IFontBuilder ShareSquareRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF14D");
        }

        public IFontBuilder SmileRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF118");
        }

        public IFontBuilder SmileBeamRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5B8");
        }

        public IFontBuilder SmileWinkRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF4DA");
        }

        public IFontBuilder SnowflakeRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2DC");
        }

        public IFontBuilder SquareRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0C8");
        }

        /// <summary>
        /// StarRegular (U+F005) and StarHalfRegular (U+F089) both pass the Regular family. In this
        /// class, the family argument is what separates a Regular icon from a Brand icon. Changing
        /// the family constant but keeping the escape sends the same character to the builder under
        /// a different font family.
        /// </summary>
        public IFontBuilder StarRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF005");
        }

        public IFontBuilder StarHalfRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF089");
        }

        public IFontBuilder StickyNoteRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF249");
        }

        public IFontBuilder StopCircleRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF28D");
        }

        public IFontBuilder SunRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF185");
        }

        public IFontBuilder SurpriseRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5C2");
        }

        /// <summary>
        /// Name order puts ThumbsDownRegular (U+F165) before ThumbsUpRegular (U+F164), so at this
        /// pair the code points go down while the names go up. This is another reason to keep
        /// placing members by name and never sort them by value.
        /// </summary>
        public IFontBuilder ThumbsDownRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF165");
        }

        public IFontBuilder ThumbsUpRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF164");
        }

        public IFontBuilder TimesCircleRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF057");
        }

        public IFontBuilder TiredRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5C8");
        }

        public IFontBuilder TrashAltRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2ED");
        }

        /// <summary>
        /// UserRegular (U+F007) and UserCircleRegular (U+F2BD) follow the same pattern as the rest:
        /// the Regular suffix always goes with FontFamily.FontAwesomeRegular, and no Regular method
        /// passes another family.
        /// </summary>
        public IFontBuilder UserRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF007");
        }

        public IFontBuilder UserCircleRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2BD");
        }

        /// <summary>
        /// The four Window methods close the Regular group. WindowCloseRegular uses U+F410, while
        /// the maximize, minimize and restore methods use the consecutive values U+F2D0, U+F2D1 and
        /// U+F2D2.
        /// </summary>
        public IFontBuilder WindowCloseRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF410");
        }

        public IFontBuilder WindowMaximizeRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2D0");
        }

        public IFontBuilder WindowMinimizeRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2D1");
        }

        public IFontBuilder WindowRestoreRegular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2D2");
        }

        /// <summary>
        /// The Brand group starts here. From this method to the end of the class, every method
        /// passes FontFamily.FontAwesomeBrand and none has the Regular suffix. Z500px, at U+F26E,
        /// is the one Brand method placed ahead of the alphabetical run that starts with
        /// AccessibleIcon.
        /// </summary>
        public IFontBuilder Z500px()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26E");
        }

        public IFontBuilder AccessibleIcon()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF368");
        }

        public IFontBuilder Accusoft()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF369");
        }

        public IFontBuilder AcquisitionsIncorporated()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6AF");
        }

        public IFontBuilder Adn()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF170");
        }

        public IFontBuilder Adobe()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF778");
        }

        public IFontBuilder Adversal()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36A");
        }

        public IFontBuilder Affiliatetheme()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36B");
        }

        public IFontBuilder Airbnb()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF834");
        }

        public IFontBuilder Algolia()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36C");
        }

        public IFontBuilder Alipay()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF642");
        }

        /// <summary>
        /// Amazon (U+F270) and AmazonPay (U+F42C) are separate characters. CcAmazonPay further down
        /// takes U+F42D, right after AmazonPay. Apple (U+F179), ApplePay (U+F415) and CcApplePay
        /// (U+F416) follow the same arrangement.
        /// </summary>
        public IFontBuilder Amazon()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF270");
        }

        public IFontBuilder AmazonPay()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42C");
        }

        public IFontBuilder Amilia()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36D");
        }

        public IFontBuilder Android()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17B");
        }

        public IFontBuilder Angellist()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF209");
        }

        public IFontBuilder Angrycreative()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36E");
        }

        public IFontBuilder Angular()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF420");
        }

        public IFontBuilder AppStore()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36F");
        }

        public IFontBuilder AppStoreIos()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF370");
        }

        public IFontBuilder Apper()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF371");
        }

        public IFontBuilder Apple()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF179");
        }

        public IFontBuilder ApplePay()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF415");
        }

        public IFontBuilder Artstation()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF77A");
        }

        public IFontBuilder Asymmetrik()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF372");
        }

        public IFontBuilder Atlassian()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF77B");
        }

        public IFontBuilder Audible()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF373");
        }

        public IFontBuilder Autoprefixer()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41C");
        }

        public IFontBuilder Avianex()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF374");
        }

        public IFontBuilder Aviato()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF421");
        }

        public IFontBuilder Aws()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF375");
        }

        public IFontBuilder Bandcamp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D5");
        }

        public IFontBuilder BattleNet()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF835");
        }

        public IFontBuilder Behance()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1B4");
        }

        public IFontBuilder BehanceSquare()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1B5");
        }

        public IFontBuilder Bimobject()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF378");
        }

        public IFontBuilder Bitbucket()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF171");
        }

        /// <summary>
        /// Bitcoin (U+F379) and Btc (U+F15A) are two distinct methods with different characters,
        /// not aliases. Swapping a call from one to the other changes the string given to the
        /// builder.
        /// </summary>
        public IFontBuilder Bitcoin()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF379");
        }

        public IFontBuilder Bity()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37A");
        }

        public IFontBuilder BlackTie()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF27E");
        }

        public IFontBuilder Blackberry()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37B");
        }

        public IFontBuilder Blogger()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37C");
        }

        /// <summary>
        /// BloggerB (U+F37D) directly follows Blogger (U+F37C), and BluetoothB (U+F294) directly
        /// follows Bluetooth (U+F293). In both pairs the B form is its own method with its own
        /// escape.
        /// </summary>
        public IFontBuilder BloggerB()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37D");
        }

        public IFontBuilder Bluetooth()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF293");
        }

        public IFontBuilder BluetoothB()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF294");
        }

        public IFontBuilder Bootstrap()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF836");
        }

        public IFontBuilder Btc()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF15A");
        }

        public IFontBuilder Buffer()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF837");
        }

        public IFontBuilder Buromobelexperte()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37F");
        }

        /// <summary>
        /// BuyNLarge passes U+F8A6, the highest escape in the class. It is still below the U+F8FF
        /// end of the private use range, so it stays one UTF-16 unit.
        /// </summary>
        public IFontBuilder BuyNLarge()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8A6");
        }

        public IFontBuilder Buysellads()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF20D");
        }

        public IFontBuilder CanadianMapleLeaf()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF785");
        }

        /// <summary>
        /// The ten Cc methods are grouped by name only. Six of them, CcVisa, CcMastercard,
        /// CcDiscover, CcAmex, CcPaypal and CcStripe, use the consecutive values U+F1F0 to U+F1F5.
        /// CcAmazonPay, CcApplePay, CcDinersClub and CcJcb sit apart, at U+F42D, U+F416, U+F24C and
        /// U+F24B.
        /// </summary>
        public IFontBuilder CcAmazonPay()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42D");
        }

        public IFontBuilder CcAmex()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F3");
        }

        public IFontBuilder CcApplePay()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF416");
        }

        public IFontBuilder CcDinersClub()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF24C");
        }

        public IFontBuilder CcDiscover()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F2");
        }

        public IFontBuilder CcJcb()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF24B");
        }

        public IFontBuilder CcMastercard()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F1");
        }

        public IFontBuilder CcPaypal()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F4");
        }

        public IFontBuilder CcStripe()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F5");
        }

        public IFontBuilder CcVisa()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F0");
        }

        public IFontBuilder Centercode()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF380");
        }

        public IFontBuilder Centos()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF789");
        }

        public IFontBuilder Chrome()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF268");
        }

        public IFontBuilder Chromecast()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF838");
        }

        public IFontBuilder Cloudscale()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF383");
        }

        public IFontBuilder Cloudsmith()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF384");
        }

        public IFontBuilder Cloudversify()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF385");
        }

        public IFontBuilder Codepen()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1CB");
        }

        public IFontBuilder Codiepie()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF284");
        }

        public IFontBuilder Confluence()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF78D");
        }

        public IFontBuilder Connectdevelop()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF20E");
        }

        public IFontBuilder Contao()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26D");
        }

        public IFontBuilder CottonBureau()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF89E");
        }

        public IFontBuilder Cpanel()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF388");
        }

        /// <summary>
        /// CreativeCommons uses U+F25E. Its thirteen variants, from CreativeCommonsBy to
        /// CreativeCommonsZero, take every value from U+F4E7 to U+F4F3 in name order. The count
        /// works out as 0xF4F3 minus 0xF4E7, which is 12, plus one for the first value, giving 13
        /// methods. Within this run, name order and numeric order agree, unlike most of the class.
        /// </summary>
        public IFontBuilder CreativeCommons()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF25E");
        }

        public IFontBuilder CreativeCommonsBy()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E7");
        }

        public IFontBuilder CreativeCommonsNc()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E8");
        }

        public IFontBuilder CreativeCommonsNcEu()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E9");
        }

        public IFontBuilder CreativeCommonsNcJp()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EA");
        }

        public IFontBuilder CreativeCommonsNd()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EB");
        }

        public IFontBuilder CreativeCommonsPd()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EC");
        }

        public IFontBuilder CreativeCommonsPdAlt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4ED");
        }

        public IFontBuilder CreativeCommonsRemix()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EE");
        }

        public IFontBuilder CreativeCommonsSa()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EF");
        }

        public IFontBuilder CreativeCommonsSampling()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F0");
        }

        public IFontBuilder CreativeCommonsSamplingPlus()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F1");
        }

        public IFontBuilder CreativeCommonsShare()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F2");
        }

        public IFontBuilder CreativeCommonsZero()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F3");
        }

        public IFontBuilder CriticalRole()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6C9");
        }

        /// <summary>
        /// Css3 (U+F13C) and Css3Alt (U+F38B) are unrelated values. The Alt suffix marks a separate
        /// method with its own character, not a style switch, since both pass the Brand family.
        /// </summary>
        public IFontBuilder Css3()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF13C");
        }

        public IFontBuilder Css3Alt()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38B");
        }

        public IFontBuilder Cuttlefish()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38C");
        }

        /// <summary>
        /// DAndD (U+F38D) and DAndDBeyond (U+F6CA) are another base-and-variant pair whose
        /// characters lie far apart. Each must be maintained separately.
        /// </summary>
        public IFontBuilder DAndD()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38D");
        }

        public IFontBuilder DAndDBeyond()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6CA");
        }

        public IFontBuilder Dashcube()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF210");
        }

        public IFontBuilder Delicious()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A5");
        }

        public IFontBuilder Deploydog()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38E");
        }

        public IFontBuilder Deskpro()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38F");
        }

        public IFontBuilder Dev()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6CC");
        }

        public IFontBuilder Deviantart()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1BD");
        }

        public IFontBuilder Dhl()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF790");
        }

        public IFontBuilder Diaspora()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF791");
        }

        public IFontBuilder Digg()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A6");
        }

        /// <summary>
        /// DigitalOcean, Discord, Discourse, Dochub, Docker and Draft2digital use the consecutive
        /// values U+F391 to U+F396. DribbbleSquare below continues the run at U+F397, while
        /// Dribbble breaks it at U+F17D.
        /// </summary>
        public IFontBuilder DigitalOcean()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF391");
        }

        public IFontBuilder Discord()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF392");
        }

        public IFontBuilder Discourse()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF393");
        }

        public IFontBuilder Dochub()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF394");
        }

        public IFontBuilder Docker()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF395");
        }

        public IFontBuilder Draft2digital()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF396");
        }

        public IFontBuilder Dribbble()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17D");
        }

        /// <summary>
        /// This is the last member of the Brand group. A new brand icon follows the same pattern: a
        /// new parameterless method, the FontFamily.FontAwesomeBrand constant and an exactly copied
        /// escape. If callers reach it through IFontAwesomeBrand, a matching declaration is also
        /// needed there, since this class implements that interface.
        /// </summary>
        public IFontBuilder DribbbleSquare()
        {
            return new FontBuilder(this.pdfBuilder, FontFamily.FontAwesomeBrand, "\uF397");
        }
    }
}
