using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
    internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        /// <summary>
        /// Builds and returns a new FontBuilder on every call with no caching, so two calls give
        /// two distinct objects. The only thing this method hands to both of them is the same
        /// pdfBuilder reference.
        /// </summary>
        public IFontBuilder Dropbox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF16B");
        }

        /// <summary>
        /// Like every method in this file it takes no arguments, so there is no null, empty or
        /// out-of-range input to guard against. The result depends only on the instance's
        /// pdfBuilder and a fixed literal.
        /// </summary>
        public IFontBuilder Drupal()
        {
            // Every literal in this file lies between 0xF082 and 0xF8D2, inside the Unicode
            // Private Use Area U+E000 to U+F8FF. Characters there have no standard meaning, so the
            // intended icon appears only when the text is drawn with a font that defines that code
            // point.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A9");
        }

        /// <summary>
        /// Alphabetical neighbours do not share a numbering scheme. This method uses 0xF399 and the
        /// next uses 0xF39A, a step of one, yet the method two above uses 0xF16B.
        /// </summary>
        public IFontBuilder Dyalog()
        {
            // Changing this literal changes only the character handed to FontBuilder, while the
            // family stays FontAwesomeBrand. A code point taken from a different icon set would
            // still be paired with the brand family, and the compiler would not object.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF399");
        }

        public IFontBuilder Earlybirds()
        {
            // 0xF39A is 15 × 4096 + 3 × 256 + 9 × 16 + 10 = 62362. Because it lies above the
            // surrogate range 0xD800 to 0xDFFF, the string holds one whole character and never
            // half of a surrogate pair. This holds for every literal here.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39A");
        }

        public IFontBuilder Ebay()
        {
            // 0xF4F4 is higher than both the value above it (0xF39A) and the one below it
            // (0xF282). This shows that values cannot be worked out from a method's position in
            // the list.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F4");
        }

        public IFontBuilder Edge()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF282");
        }

        public IFontBuilder Elementor()
        {
            // Each code point is written out as a literal rather than looked up from a table. A
            // mistyped value therefore compiles cleanly and only shows up in the rendered
            // document.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF430");
        }

        public IFontBuilder Ello()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5F1");
        }

        public IFontBuilder Ember()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF423");
        }

        public IFontBuilder Empire()
        {
            // The string goes to FontBuilder as written: nothing here trims, escapes or checks it.
            // What the builder receives is always exactly one character.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D1");
        }

        public IFontBuilder Envira()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF299");
        }

        public IFontBuilder Erlang()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39D");
        }

        public IFontBuilder Ethereum()
        {
            // The same three-argument constructor call appears in every method. A change to the
            // FontBuilder constructor's parameters has to be repeated in each of them.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42E");
        }

        public IFontBuilder Etsy()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D7");
        }

        public IFontBuilder Evernote()
        {
            // 0xF839 is one of the highest values used here, and 0xF83A, one above it, appears
            // much later in the file. Related values can sit far apart in name order.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF839");
        }

        public IFontBuilder Expeditedssl()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23E");
        }

        /// <summary>
        /// The four methods starting here share a name prefix and use 0xF09A, 0xF39E, 0xF39F and
        /// 0xF082. Variants may be adjacent, as the middle two are, or far apart, so a new
        /// variant's value cannot be inferred from its siblings.
        /// </summary>
        public IFontBuilder Facebook()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF09A");
        }

        public IFontBuilder FacebookF()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39E");
        }

        public IFontBuilder FacebookMessenger()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39F");
        }

        public IFontBuilder FacebookSquare()
        {
            // 0xF082 is the smallest value in this file, 61440 + 128 + 2 = 61570 in decimal. It
            // still sits well inside the Private Use Area, which starts at 0xE000.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF082");
        }

        public IFontBuilder FantasyFlightGames()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6DC");
        }

        /// <summary>
        /// The three methods from here use 0xF797, 0xF798 and 0xF799, each one above the last. This
        /// is one of the few runs where name order and code point order line up.
        /// </summary>
        public IFontBuilder Fedex()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF797");
        }

        public IFontBuilder Fedora()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF798");
        }

        public IFontBuilder Figma()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF799");
        }

        public IFontBuilder Firefox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF269");
        }

        public IFontBuilder FirstOrder()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B0");
        }

        public IFontBuilder FirstOrderAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50A");
        }

        /// <summary>
        /// Name order is plain ordinal by identifier, not case-insensitive. This method follows two
        /// with a longer mixed-case prefix, which matters only for where a new method is placed,
        /// not for its behaviour.
        /// </summary>
        public IFontBuilder Firstdraft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A1");
        }

        public IFontBuilder Flickr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF16E");
        }

        public IFontBuilder Flipboard()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF44D");
        }

        public IFontBuilder Fly()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF417");
        }

        /// <summary>
        /// The method named after the font family itself is built the same way as the rest, with
        /// FontAwesomeBrand and its own literal 0xF2B4. It gets no special handling.
        /// </summary>
        public IFontBuilder FontAwesome()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B4");
        }

        public IFontBuilder FontAwesomeAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF35C");
        }

        public IFontBuilder FontAwesomeFlag()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF425");
        }

        /// <summary>
        /// A suffix such as Alt, Square or FullBrand in a method name selects a different literal
        /// only. The family argument is identical for all of them.
        /// </summary>
        public IFontBuilder FontAwesomeLogoFullBrand()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E6");
        }

        public IFontBuilder Fonticons()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF280");
        }

        public IFontBuilder FonticonsFi()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A2");
        }

        public IFontBuilder FortAwesome()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF286");
        }

        public IFontBuilder FortAwesomeAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A3");
        }

        public IFontBuilder Forumbee()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF211");
        }

        public IFontBuilder Foursquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF180");
        }

        public IFontBuilder FreeCodeCamp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2C5");
        }

        public IFontBuilder Freebsd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A4");
        }

        /// <summary>
        /// 0xF50B here, 0xF50A two methods earlier in the list, and 0xF50C and 0xF50D just below
        /// form a run of four consecutive values spread over non-adjacent methods.
        /// </summary>
        public IFontBuilder Fulcrum()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50B");
        }

        public IFontBuilder GalacticRepublic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50C");
        }

        public IFontBuilder GalacticSenate()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50D");
        }

        public IFontBuilder GetPocket()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF265");
        }

        public IFontBuilder Gg()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF260");
        }

        public IFontBuilder GgCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF261");
        }

        /// <summary>
        /// The three methods from here use 0xF1D3, 0xF841 and 0xF1D2. The plain and Square variants
        /// sit one apart, while the Alt variant is far above them.
        /// </summary>
        public IFontBuilder Git()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D3");
        }

        public IFontBuilder GitAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF841");
        }

        public IFontBuilder GitSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D2");
        }

        public IFontBuilder Github()
        {
            // 0xF09B is one above 0xF09A, used by an unrelated method much earlier. Consecutive
            // values can belong to methods that are far apart in this file.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF09B");
        }

        public IFontBuilder GithubAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF113");
        }

        public IFontBuilder GithubSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF092");
        }

        public IFontBuilder Gitkraken()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A6");
        }

        public IFontBuilder Gitlab()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF296");
        }

        public IFontBuilder Gitter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF426");
        }

        public IFontBuilder Glide()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2A5");
        }

        public IFontBuilder GlideG()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2A6");
        }

        public IFontBuilder Gofore()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A7");
        }

        public IFontBuilder Goodreads()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A8");
        }

        public IFontBuilder GoodreadsG()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A9");
        }

        /// <summary>
        /// The seven methods from here share a name prefix, yet their values run 0xF1A0, 0xF3AA,
        /// 0xF3AB, 0xF2B3, 0xF0D5, 0xF0D4 and 0xF1EE. A shared prefix is no guide to the code
        /// point.
        /// </summary>
        public IFontBuilder Google()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A0");
        }

        public IFontBuilder GoogleDrive()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AA");
        }

        public IFontBuilder GooglePlay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AB");
        }

        public IFontBuilder GooglePlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B3");
        }

        public IFontBuilder GooglePlusG()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D5");
        }

        public IFontBuilder GooglePlusSquare()
        {
            // 0xF0D4 is one below 0xF0D5 in the method above, so these two are an adjacent pair
            // even though the Square method comes later alphabetically.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D4");
        }

        public IFontBuilder GoogleWallet()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1EE");
        }

        public IFontBuilder Gratipay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF184");
        }

        public IFontBuilder Grav()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D6");
        }

        public IFontBuilder Gripfire()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AC");
        }

        public IFontBuilder Grunt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AD");
        }

        public IFontBuilder Gulp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AE");
        }

        public IFontBuilder HackerNews()
        {
            // Every call allocates a fresh FontBuilder. Code that asks for the same icon
            // repeatedly gets a separate object each time, which is harmless here because none of
            // these methods keeps a reference to what it returns.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D4");
        }

        public IFontBuilder HackerNewsSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AF");
        }

        public IFontBuilder Hackerrank()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5F7");
        }

        public IFontBuilder Hips()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF452");
        }

        public IFontBuilder HireAHelper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B0");
        }

        public IFontBuilder Hooli()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF427");
        }

        public IFontBuilder Hornbill()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF592");
        }

        public IFontBuilder Hotjar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B1");
        }

        public IFontBuilder Houzz()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF27C");
        }

        public IFontBuilder Html5()
        {
            // As elsewhere, the string is one char of Length 1. Any code measuring or splitting
            // the text will see a single character, not a multi-character name.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF13B");
        }

        public IFontBuilder Hubspot()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B2");
        }

        public IFontBuilder Imdb()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D8");
        }

        public IFontBuilder Instagram()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF16D");
        }

        public IFontBuilder Intercom()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7AF");
        }

        public IFontBuilder InternetExplorer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26B");
        }

        public IFontBuilder Invision()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7B0");
        }

        public IFontBuilder Ioxhost()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF208");
        }

        /// <summary>
        /// 0xF83A is one above 0xF839, used by a method near the start of this file. Alphabetical
        /// placement splits many such neighbouring values.
        /// </summary>
        public IFontBuilder ItchIo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF83A");
        }

        public IFontBuilder Itunes()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B4");
        }

        public IFontBuilder ItunesNote()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B5");
        }

        public IFontBuilder Java()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E4");
        }

        public IFontBuilder JediOrder()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50E");
        }

        public IFontBuilder Jenkins()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B6");
        }

        public IFontBuilder Jira()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7B1");
        }

        /// <summary>
        /// The methods from here to the end keep the same argument order: builder first, family
        /// second, text third. Swapping arguments of matching type would still compile, so the
        /// order must be kept by hand.
        /// </summary>
        public IFontBuilder Joget()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B7");
        }

        public IFontBuilder Joomla()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1AA");
        }

        public IFontBuilder Js()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B8");
        }

        public IFontBuilder JsSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B9");
        }

        public IFontBuilder Jsfiddle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1CC");
        }

        public IFontBuilder Kaggle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5FA");
        }

        public IFontBuilder Keybase()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F5");
        }

        public IFontBuilder Keycdn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BA");
        }

        public IFontBuilder Kickstarter()
        {
            // 0xF3BB and 0xF3BC in the next method are one apart, and both variants of the name
            // sit next to each other in the list as well.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BB");
        }

        public IFontBuilder KickstarterK()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BC");
        }

        public IFontBuilder Korvue()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42F");
        }

        public IFontBuilder Laravel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BD");
        }

        public IFontBuilder Lastfm()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF202");
        }

        /// <summary>
        /// 0xF203 is one above the 0xF202 used by the method just above. The Square variant takes
        /// the next value in this pair.
        /// </summary>
        public IFontBuilder LastfmSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF203");
        }

        public IFontBuilder Leanpub()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF212");
        }

        public IFontBuilder Less()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41D");
        }

        public IFontBuilder Line()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C0");
        }

        public IFontBuilder Linkedin()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF08C");
        }

        public IFontBuilder LinkedinIn()
        {
            // 0xF0E1 and 0xF08C in the method above share a name prefix but are 0x55, or 85,
            // apart.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0E1");
        }

        public IFontBuilder Linode()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B8");
        }

        public IFontBuilder Linux()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17C");
        }

        public IFontBuilder Lyft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C3");
        }

        public IFontBuilder Magento()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C4");
        }

        public IFontBuilder Mailchimp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF59E");
        }

        public IFontBuilder Mandalorian()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50F");
        }

        public IFontBuilder Markdown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF60F");
        }

        public IFontBuilder Mastodon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F6");
        }

        public IFontBuilder Maxcdn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF136");
        }

        public IFontBuilder Mdb()
        {
            // 0xF8CA is the second-highest value in this file, 8 below the highest, 0xF8D2. Both
            // are still under 0xF8FF, the end of the Private Use Area.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8CA");
        }

        public IFontBuilder Medapps()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C6");
        }

        public IFontBuilder Medium()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23A");
        }

        public IFontBuilder MediumM()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C7");
        }

        public IFontBuilder Medrt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C8");
        }

        public IFontBuilder Meetup()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2E0");
        }

        public IFontBuilder Megaport()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5A3");
        }

        public IFontBuilder Mendeley()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7B3");
        }

        public IFontBuilder Microsoft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3CA");
        }

        /// <summary>
        /// The method name here is spelled in PascalCase with no suffix. The name alone does not
        /// identify the glyph: only the literal does, and the name plays no part in what is built.
        /// </summary>
        public IFontBuilder Mix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3CB");
        }

        public IFontBuilder Mixcloud()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF289");
        }

        public IFontBuilder Mizuni()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3CC");
        }

        public IFontBuilder Modx()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF285");
        }

        public IFontBuilder Monero()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D0");
        }

        public IFontBuilder Napster()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D2");
        }

        public IFontBuilder Neos()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF612");
        }

        public IFontBuilder Nimblr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5A8");
        }

        public IFontBuilder Node()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF419");
        }

        public IFontBuilder NodeJs()
        {
            // 0xF3D3 here and 0xF419 in the method above share a name prefix but not a range.
            // Callers must pick the intended method, because the two give different characters.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D3");
        }

        public IFontBuilder Npm()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D4");
        }

        public IFontBuilder Ns8()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D5");
        }

        public IFontBuilder Nutritionix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D6");
        }

        public IFontBuilder Odnoklassniki()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF263");
        }

        public IFontBuilder OdnoklassnikiSquare()
        {
            // 0xF264 follows 0xF263 from the method above. This is another pair of name variants
            // that also received consecutive values.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF264");
        }

        public IFontBuilder OldRepublic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF510");
        }

        public IFontBuilder Opencart()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23D");
        }

        public IFontBuilder Openid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF19B");
        }

        public IFontBuilder Opera()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26A");
        }

        public IFontBuilder OptinMonster()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23C");
        }

        public IFontBuilder Orcid()
        {
            // 0xF8D2 is the highest value in this file, 0xF8FF − 0xF8D2 = 0x2D, or 45, below the
            // end of the Private Use Area. Every literal here is therefore a Basic Multilingual
            // Plane character.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8D2");
        }

        public IFontBuilder Osi()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41A");
        }

        public IFontBuilder Page4()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D7");
        }

        public IFontBuilder Pagelines()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF18C");
        }

        public IFontBuilder Palfed()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D8");
        }

        public IFontBuilder Patreon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D9");
        }

        public IFontBuilder Paypal()
        {
            // No method here carries any data but the literal. A wrong icon can be corrected by
            // changing this one string, with no effect on any other method.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1ED");
        }

        public IFontBuilder PennyArcade()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF704");
        }

        public IFontBuilder Periscope()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DA");
        }

        public IFontBuilder Phabricator()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DB");
        }

        public IFontBuilder PhoenixFramework()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DC");
        }

        public IFontBuilder PhoenixSquadron()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF511");
        }

        public IFontBuilder Php()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF457");
        }

        /// <summary>
        /// The four methods from here use 0xF2AE, 0xF1A8, 0xF4E5 and 0xF1A7. The second and fourth
        /// are one apart, while the other two are far from them.
        /// </summary>
        public IFontBuilder PiedPiper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2AE");
        }

        public IFontBuilder PiedPiperAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A8");
        }

        public IFontBuilder PiedPiperHat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E5");
        }

        public IFontBuilder PiedPiperPp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A7");
        }

        /// <summary>
        /// The three methods from here use 0xF0D2, 0xF231 and 0xF0D3. The plain and Square variants
        /// are one apart, and the single-letter variant sits well above them.
        /// </summary>
        public IFontBuilder Pinterest()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D2");
        }

        public IFontBuilder PinterestP()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF231");
        }

        public IFontBuilder PinterestSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D3");
        }

        public IFontBuilder Playstation()
        {
            // 0xF3DF is 62431 in decimal, and like every literal here it is one char, so the text
            // passed to FontBuilder has Length 1.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DF");
        }
    }
}
