using System;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
	
	/// <summary>
	/// A builder class for generating all supported Font Awesome icons outlined at
	/// https://fontawesome.com/cheatsheet?from=io.
	/// </summary>
	internal partial class FontAwesomeBuilder : IFontAwesomeBrand, IFontAwesomeRegular, 
		IFontAwesomeSolid 
	{
		/// <inheritdoc cref="IFontAwesomeBrand.ProductHunt()" />
		public IFontBuilder ProductHunt()
		{
			// A new FontBuilder is constructed on every call and nothing is cached here, so two
			// calls to ProductHunt return two distinct objects built from the same three
			// arguments.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF288");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Pushed()" />
		public IFontBuilder Pushed()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E1");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Python()" />
		public IFontBuilder Python()
		{
			// Codes don't follow the method names. Pushed uses F3E1 and Python F3E2, yet Qq below
			// drops to F1D6, so each literal must be edited on its own rather than derived from a
			// neighbour.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E2");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Qq()" />
		public IFontBuilder Qq()
		{
			// The pdfBuilder field is read when Qq runs, not when this object was created. The
			// FontBuilder therefore receives whatever that field holds at the moment of the call.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1D6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Quinscape()" />
		public IFontBuilder Quinscape()
		{
			// No input is validated here, because all three constructor arguments are either
			// constants or the field. Any checking of the text or family is left to the
			// FontBuilder constructor.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF459");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Quora()" />
		public IFontBuilder Quora()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2C4");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.RProject()" />
		public IFontBuilder RProject()
		{
			// RProject's F4F7 is one below Researchgate's F4F8 further down, although the two
			// methods sit far apart in this listing. The file is ordered by method name, not by
			// code value.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF4F7");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.RaspberryPi()" />
		public IFontBuilder RaspberryPi()
		{
			// The returned value is typed as the IFontBuilder interface, so callers reach only
			// that interface's members even though a concrete FontBuilder is created.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7BB");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Ravelry()" />
		public IFontBuilder Ravelry()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2D9");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.React()" />
		public IFontBuilder React()
		{
			// The method is public and matches its IFontAwesomeBrand signature, so it implements
			// that interface member implicitly. The inheritdoc tag above copies the interface's
			// documentation instead of restating it.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF41B");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Reacteurope()" />
		public IFontBuilder Reacteurope()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF75D");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Readme()" />
		public IFontBuilder Readme()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF4D5");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Rebel()" />
		public IFontBuilder Rebel()
		{
			// Every icon method in this file passes FontFamily.FontAwesomeBrand, and the text
			// carries only the code unit. Keeping that argument unchanged pairs each code with the
			// brand family it was chosen for.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1D0");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.RedRiver()" />
		public IFontBuilder RedRiver()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E3");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Reddit()" />
		public IFontBuilder Reddit()
		{
			// Reddit (F1A1) and RedditSquare (F1A2) use consecutive codes, but RedditAlien, listed
			// between them, uses F281. A shared name prefix doesn't imply neighbouring codes.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1A1");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.RedditAlien()" />
		public IFontBuilder RedditAlien()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF281");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.RedditSquare()" />
		public IFontBuilder RedditSquare()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1A2");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Redhat()" />
		public IFontBuilder Redhat()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7BC");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Renren()" />
		public IFontBuilder Renren()
		{
			// Renren's F18B lies close to Vk's F189 and Weibo's F18A much further down. A lookup
			// by value therefore can't rely on this file's alphabetical order.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF18B");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Replyd()" />
		public IFontBuilder Replyd()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Researchgate()" />
		public IFontBuilder Researchgate()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF4F8");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Resolving()" />
		public IFontBuilder Resolving()
		{
			// Resolving (F3E7) continues the run that Replyd starts at F3E6 and Rocketchat and
			// Rockrms extend to F3E8 and F3E9. Inserting a method between them must not reuse any
			// of those values.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E7");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Rev()" />
		public IFontBuilder Rev()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF5B2");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Rocketchat()" />
		public IFontBuilder Rocketchat()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E8");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Rockrms()" />
		public IFontBuilder Rockrms()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E9");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Safari()" />
		public IFontBuilder Safari()
		{
			// Changing this literal changes the glyph for every caller of Safari, since no other
			// table or lookup in this code maps names to codes.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF267");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Salesforce()" />
		public IFontBuilder Salesforce()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF83B");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Sass()" />
		public IFontBuilder Sass()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF41E");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Schlix()" />
		public IFontBuilder Schlix()
		{
			// Schlix (F3EA) and Searchengin (F3EB) are adjacent codes. Servicestack then jumps to
			// F3EC while Sellcast and Sellsy, listed between them, use F2DA and F213.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3EA");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Scribd()" />
		public IFontBuilder Scribd()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF28A");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Searchengin()" />
		public IFontBuilder Searchengin()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3EB");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Sellcast()" />
		public IFontBuilder Sellcast()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2DA");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Sellsy()" />
		public IFontBuilder Sellsy()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF213");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Servicestack()" />
		public IFontBuilder Servicestack()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3EC");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Shirtsinbulk()" />
		public IFontBuilder Shirtsinbulk()
		{
			// Shirtsinbulk (F214) sits between Sellsy's F213 and Simplybuilt's F215, with Skyatlas
			// at F216. That gives four consecutive codes spread across non-adjacent methods.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF214");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Shopware()" />
		public IFontBuilder Shopware()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF5B5");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Simplybuilt()" />
		public IFontBuilder Simplybuilt()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF215");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Sistrix()" />
		public IFontBuilder Sistrix()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3EE");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Sith()" />
		public IFontBuilder Sith()
		{
			// Sith (F512), TradeFederation (F513) and WolfPackBattalion (F514) form another
			// consecutive run scattered through the listing.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF512");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Sketch()" />
		public IFontBuilder Sketch()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7C6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Skyatlas()" />
		public IFontBuilder Skyatlas()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF216");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Skype()" />
		public IFontBuilder Skype()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF17E");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Slack()" />
		public IFontBuilder Slack()
		{
			// Slack (F198) and SlackHash (F3EF) differ by 0x257. A variant method can live far
			// from its base icon in code space.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF198");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.SlackHash()" />
		public IFontBuilder SlackHash()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3EF");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Slideshare()" />
		public IFontBuilder Slideshare()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1E7");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Snapchat()" />
		public IFontBuilder Snapchat()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2AB");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.SnapchatGhost()" />
		public IFontBuilder SnapchatGhost()
		{
			// Snapchat, SnapchatGhost and SnapchatSquare use F2AB, F2AC and F2AD, each one above
			// the last. This is one of the few variant groups whose codes follow the listing
			// order.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2AC");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.SnapchatSquare()" />
		public IFontBuilder SnapchatSquare()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2AD");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Soundcloud()" />
		public IFontBuilder Soundcloud()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1BE");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Sourcetree()" />
		public IFontBuilder Sourcetree()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7D3");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Speakap()" />
		public IFontBuilder Speakap()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3F3");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.SpeakerDeck()" />
		public IFontBuilder SpeakerDeck()
		{
			// SpeakerDeck (F83C) belongs to a cluster with Salesforce F83B, Symfony F83D, Waze
			// F83F, Yammer F840 and Stackpath F842. F83E and F841 appear nowhere in this file.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF83C");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Spotify()" />
		public IFontBuilder Spotify()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1BC");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Squarespace()" />
		public IFontBuilder Squarespace()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF5BE");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.StackExchange()" />
		public IFontBuilder StackExchange()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF18D");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.StackOverflow()" />
		public IFontBuilder StackOverflow()
		{
			// StackOverflow's F16C is lower than StackExchange's F18D just above it. Nothing in
			// these methods requires related icons to have ascending codes.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF16C");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Stackpath()" />
		public IFontBuilder Stackpath()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF842");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Staylinked()" />
		public IFontBuilder Staylinked()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3F5");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Steam()" />
		public IFontBuilder Steam()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1B6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.SteamSquare()" />
		public IFontBuilder SteamSquare()
		{
			// Steam (F1B6) and SteamSquare (F1B7) are consecutive, while SteamSymbol below moves
			// to F3F6.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1B7");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.SteamSymbol()" />
		public IFontBuilder SteamSymbol()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3F6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.StickerMule()" />
		public IFontBuilder StickerMule()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3F7");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Strava()" />
		public IFontBuilder Strava()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF428");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Stripe()" />
		public IFontBuilder Stripe()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF429");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.StripeS()" />
		public IFontBuilder StripeS()
		{
			// Stripe (F429) and StripeS (F42A) differ by one. Strava's F428 directly precedes
			// them, and Typo3 later continues with F42B.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF42A");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Studiovinari()" />
		public IFontBuilder Studiovinari()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3F8");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Stumbleupon()" />
		public IFontBuilder Stumbleupon()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1A4");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.StumbleuponCircle()" />
		public IFontBuilder StumbleuponCircle()
		{
			// StumbleuponCircle uses F1A3, one below Stumbleupon's F1A4 listed before it. So the
			// variant's code can be the smaller one.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1A3");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Superpowers()" />
		public IFontBuilder Superpowers()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2DD");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Supple()" />
		public IFontBuilder Supple()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3F9");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Suse()" />
		public IFontBuilder Suse()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7D6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Swift()" />
		public IFontBuilder Swift()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF8E1");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Symfony()" />
		public IFontBuilder Symfony()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF83D");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Teamspeak()" />
		public IFontBuilder Teamspeak()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF4F9");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Telegram()" />
		public IFontBuilder Telegram()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2C6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.TelegramPlane()" />
		public IFontBuilder TelegramPlane()
		{
			// Telegram uses F2C6 and TelegramPlane F3FE, 0x138 apart. As elsewhere, the plain name
			// and its variant aren't neighbours.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3FE");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.TencentWeibo()" />
		public IFontBuilder TencentWeibo()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1D5");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.TheRedYeti()" />
		public IFontBuilder TheRedYeti()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF69D");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Themeco()" />
		public IFontBuilder Themeco()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF5C6");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Themeisle()" />
		public IFontBuilder Themeisle()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2B2");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.ThinkPeaks()" />
		public IFontBuilder ThinkPeaks()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF731");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.TradeFederation()" />
		public IFontBuilder TradeFederation()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF513");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Trello()" />
		public IFontBuilder Trello()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF181");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Tripadvisor()" />
		public IFontBuilder Tripadvisor()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF262");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Tumblr()" />
		public IFontBuilder Tumblr()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF173");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.TumblrSquare()" />
		public IFontBuilder TumblrSquare()
		{
			// Tumblr (F173) and TumblrSquare (F174) are consecutive, matching the listing order.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF174");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Twitch()" />
		public IFontBuilder Twitch()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1E8");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Twitter()" />
		public IFontBuilder Twitter()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF099");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.TwitterSquare()" />
		public IFontBuilder TwitterSquare()
		{
			// TwitterSquare's F081 is 0x18, or 24, below Twitter's F099. The Square variant can
			// precede its base icon in code order.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF081");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Typo3()" />
		public IFontBuilder Typo3()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF42B");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Uber()" />
		public IFontBuilder Uber()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF402");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Ubuntu()" />
		public IFontBuilder Ubuntu()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7DF");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Uikit()" />
		public IFontBuilder Uikit()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF403");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Umbraco()" />
		public IFontBuilder Umbraco()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF8E8");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Uniregistry()" />
		public IFontBuilder Uniregistry()
		{
			// Uniregistry (F404) and Untappd (F405) continue the run that Uber (F402) and Uikit
			// (F403) begin. Ussunnah (F407) and Vaadin (F408) follow, with no method here using
			// F406.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF404");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Untappd()" />
		public IFontBuilder Untappd()
		{
			return new FontBuilder(pdfBuilder,
				FontFamily.FontAwesomeBrand, "\uF405");	
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Ups()" />
		public IFontBuilder Ups()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7E0");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Usb()" />
		public IFontBuilder Usb()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF287");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Usps()" />
		public IFontBuilder Usps()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7E1");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Ussunnah()" />
		public IFontBuilder Ussunnah()
		{
			// Ussunnah's F407 is two above Untappd's F405. The skipped F406 is unused in this
			// file, which matters only if a new method is added between them.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF407");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Vaadin()" />
		public IFontBuilder Vaadin()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF408");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Viacoin()" />
		public IFontBuilder Viacoin()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF237");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Viadeo()" />
		public IFontBuilder Viadeo()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2A9");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.ViadeoSquare()" />
		public IFontBuilder ViadeoSquare()
		{
			// Viadeo (F2A9) and ViadeoSquare (F2AA) are consecutive. They sit just below the
			// Snapchat run that starts at F2AB.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2AA");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Viber()" />
		public IFontBuilder Viber()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF409");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Vimeo()" />
		public IFontBuilder Vimeo()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF40A");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.VimeoSquare()" />
		public IFontBuilder VimeoSquare()
		{
			// Vimeo (F40A), VimeoSquare (F194) and VimeoV (F27D) are three unrelated values. This
			// group shows most clearly that a name suffix carries no arithmetic relation.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF194");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.VimeoV()" />
		public IFontBuilder VimeoV()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF27D");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Vine()" />
		public IFontBuilder Vine()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1CA");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Vk()" />
		public IFontBuilder Vk()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF189");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Vnv()" />
		public IFontBuilder Vnv()
		{
			// Vnv (F40B) sits between Vimeo's F40A and WhatsappSquare's F40C, with Whmcs taking
			// F40D.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF40B");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Vuejs()" />
		public IFontBuilder Vuejs()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF41F");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Waze()" />
		public IFontBuilder Waze()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF83F");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Weebly()" />
		public IFontBuilder Weebly()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF5CC");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Weibo()" />
		public IFontBuilder Weibo()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF18A");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Weixin()" />
		public IFontBuilder Weixin()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1D7");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Whatsapp()" />
		public IFontBuilder Whatsapp()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF232");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.WhatsappSquare()" />
		public IFontBuilder WhatsappSquare()
		{
			// WhatsappSquare's F40C is 0x1DA above Whatsapp's F232, so the Square code is again
			// not the base code plus one.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF40C");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Whmcs()" />
		public IFontBuilder Whmcs()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF40D");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.WikipediaW()" />
		public IFontBuilder WikipediaW()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF266");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Windows()" />
		public IFontBuilder Windows()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF17A");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Wix()" />
		public IFontBuilder Wix()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF5CF");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.WizardsOfTheCoast()" />
		public IFontBuilder WizardsOfTheCoast()
		{
			// WizardsOfTheCoast (F730) is one below ThinkPeaks' F731. No two icon methods in this
			// file pass the same code, so each method draws a different glyph.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF730");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.WolfPackBattalion()" />
		public IFontBuilder WolfPackBattalion()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF514");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Wordpress()" />
		public IFontBuilder Wordpress()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF19A");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.WordpressSimple()" />
		public IFontBuilder WordpressSimple()
		{
			// Wordpress uses F19A and WordpressSimple F411. Wpbeginner (F297) and Wpforms (F298)
			// below are consecutive despite Wpexplorer's F2DE between them.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF411");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Wpbeginner()" />
		public IFontBuilder Wpbeginner()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF297");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Wpexplorer()" />
		public IFontBuilder Wpexplorer()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2DE");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Wpforms()" />
		public IFontBuilder Wpforms()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF298");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Wpressr()" />
		public IFontBuilder Wpressr()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF3E4");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Xbox()" />
		public IFontBuilder Xbox()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF412");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Xing()" />
		public IFontBuilder Xing()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF168");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.XingSquare()" />
		public IFontBuilder XingSquare()
		{
			// Xing (F168) and XingSquare (F169) are consecutive. Youtube's F167 sits directly
			// below Xing.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF169");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.YCombinator()" />
		public IFontBuilder YCombinator()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF23B");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Yahoo()" />
		public IFontBuilder Yahoo()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF19E");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Yammer()" />
		public IFontBuilder Yammer()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF840");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Yandex()" />
		public IFontBuilder Yandex()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF413");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.YandexInternational()" />
		public IFontBuilder YandexInternational()
		{
			// Yandex (F413) and YandexInternational (F414) differ by one. Xbox's F412 precedes
			// them.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF414");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Yarn()" />
		public IFontBuilder Yarn()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF7E3");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Yelp()" />
		public IFontBuilder Yelp()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF1E9");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Yoast()" />
		public IFontBuilder Yoast()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF2B1");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Youtube()" />
		public IFontBuilder Youtube()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF167");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.YoutubeSquare()" />
		public IFontBuilder YoutubeSquare()
		{
			// YoutubeSquare uses F431, 0x2CA above Youtube's F167.
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF431");
		}
		
		/// <inheritdoc cref="IFontAwesomeBrand.Zhihu()" />
		public IFontBuilder Zhihu()
		{
			return new FontBuilder(pdfBuilder, 
				FontFamily.FontAwesomeBrand, "\uF63F");
		}
		
		/// <summary>
		/// Explicit implementation: it is reachable only through an IFluentInterface reference and
		/// does not appear among the members shown on a FontAwesomeBuilder variable. It returns the
		/// runtime type of this instance.
		/// </summary>
		Type IFluentInterface.GetType()
		{
			// An explicit interface member can't be called by simple name inside its class, so
			// this GetType() binds to object.GetType. It does not call back into this method and
			// cannot recurse.
			return GetType();
		}
	}
}
