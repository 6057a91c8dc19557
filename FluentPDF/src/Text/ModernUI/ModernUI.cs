/*
 * Exposes the ModernUI icon glyphs as a fluent API: each public glyph method turns one fixed
 * Unicode code point into a one-character string and hands it, with FontFamily.ModernUI and the
 * shared pdfBuilder, to a new FontBuilder that the caller keeps chaining on. The class holds no
 * state besides that builder, so calls can come in any order and any number of times. All glyph
 * methods have the same body and differ only in the hexadecimal code point they pass. Every one of
 * those code points lies in the Unicode Private Use Area.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;

namespace FluentPDF.Text.ModernUI
{
    /// <summary>
    /// Each public glyph method returns the FontBuilder as IFontBuilder, so the caller continues
    /// the chain from the glyph rather than from this object; the class itself is only a dispatcher
    /// of glyph characters.
    /// </summary>
    internal class ModernUI : IModernUI, IFluentInterface
    {
        /// <summary>
        /// The one builder that every FontBuilder created here receives; because it is readonly and
        /// set only by the constructor, all glyphs taken from one ModernUI instance end up attached
        /// to the same builder.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Internal, so only code in the same assembly can create it; the argument is stored
        /// without a null check, and a null would simply be passed on to every FontBuilder built
        /// here.
        /// </summary>
        internal ModernUI(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Reference case for every glyph method: Char.ConvertFromUtf32(0xe000) gives a string of
        /// one UTF-16 char, because 0xe000 (57344) is below 0x10000 and is not a surrogate, so no
        /// surrogate pair is made. The interpolated string only wraps that result, so the text
        /// passed is that single character.
        /// </summary>
        public IFontBuilder Image()
        {
            // A new FontBuilder is allocated on every call with nothing cached, so calling Image()
            // twice yields two independent builders that share only pdfBuilder.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe000)}");
        }

        public IFontBuilder ImageMultiple()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe001)}");
        }

        public IFontBuilder ImageHdr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe002)}");
        }

        public IFontBuilder ImageRedeye()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe003)}");
        }

        public IFontBuilder ImageFocus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe004)}");
        }

        public IFontBuilder ImageAnts()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe005)}");
        }

        /// <summary>
        /// The code point is the only thing that makes a glyph method differ from the others;
        /// copying a method with a wrong value gives a silently different glyph, not an error.
        /// </summary>
        public IFontBuilder ArrowCollapsed()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe006)}");
        }

        public IFontBuilder ArrowExpand()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe007)}");
        }

        public IFontBuilder VectorPen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe008)}");
        }

        public IFontBuilder VectorPenAdd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe009)}");
        }

        public IFontBuilder VectorPenMinus()
        {
            // Hex digits a to f carry on the run: 0xe00a is 57354, one above 0xe009 (57353) used
            // by VectorPenAdd.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe00a)}");
        }

        public IFontBuilder VectorPenConvert()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe00b)}");
        }

        public IFontBuilder FullscreenBox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe00c)}");
        }

        public IFontBuilder Fullscreen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe00d)}");
        }

        public IFontBuilder DrawPencil()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe00e)}");
        }

        public IFontBuilder Edit()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe00f)}");
        }

        /// <summary>
        /// The code point here is 0xe010, one above Edit's 0xe00f; in declaration order the values
        /// rise by exactly one per method from Image (0xe000) through ListStar (0xe06d).
        /// </summary>
        public IFontBuilder DrawPenReflection()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe010)}");
        }

        public IFontBuilder DrawPen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe011)}");
        }

        public IFontBuilder DrawPenAdd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe012)}");
        }

        public IFontBuilder DrawPenMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe013)}");
        }

        public IFontBuilder DrawMarkerReflection()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe014)}");
        }

        public IFontBuilder DrawMarker()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe015)}");
        }

        public IFontBuilder DrawPaintbrush()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe016)}");
        }

        public IFontBuilder DrawButton()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe017)}");
        }

        public IFontBuilder DrawBrushReflection()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe018)}");
        }

        public IFontBuilder DrawBrush()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe019)}");
        }

        public IFontBuilder Dropper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe01a)}");
        }

        public IFontBuilder VectorLineCurve()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe01b)}");
        }

        public IFontBuilder VectorLineSpline()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe01c)}");
        }

        public IFontBuilder VectorLine()
        {
            // Passing a value that is not a valid code point, such as one in the surrogate range
            // 0xd800 to 0xdfff, would make Char.ConvertFromUtf32 throw ArgumentOutOfRangeException
            // when this method runs.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe01d)}");
        }

        public IFontBuilder VectorRectangle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe01e)}");
        }

        public IFontBuilder VectorPolygon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe01f)}");
        }

        public IFontBuilder VectorCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe020)}");
        }

        public IFontBuilder VectorStar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe021)}");
        }

        public IFontBuilder VectorGroupRemoved()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe022)}");
        }

        public IFontBuilder VectorGroup()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe023)}");
        }

        public IFontBuilder RedoPoint()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe024)}");
        }

        public IFontBuilder UndoPoint()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe025)}");
        }

        public IFontBuilder Redo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe026)}");
        }

        public IFontBuilder Undo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe027)}");
        }

        public IFontBuilder RedoCurve()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe028)}");
        }

        public IFontBuilder UndoCurve()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe029)}");
        }

        public IFontBuilder TransformRotateRight()
        {
            // The rotate and flip glyphs occupy 0xe02a to 0xe02f, six consecutive values, in the
            // same order as their methods.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe02a)}");
        }

        public IFontBuilder TransformRotateLeft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe02b)}");
        }

        public IFontBuilder TransformRotateCounterclockwise()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe02c)}");
        }

        public IFontBuilder TransformRotateClockwise()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe02d)}");
        }

        public IFontBuilder TransformFlipVertical()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe02e)}");
        }

        public IFontBuilder TransformFlipHorizontal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe02f)}");
        }

        public IFontBuilder TilesPlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe030)}");
        }

        public IFontBuilder TilesMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe031)}");
        }

        public IFontBuilder TilesFour()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe032)}");
        }

        public IFontBuilder TilesNine()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe033)}");
        }

        public IFontBuilder TilesSixteen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe034)}");
        }

        /// <summary>
        /// The text-styling glyphs start here at 0xe035 and run without gaps up to TextAlignJustify
        /// at 0xe045.
        /// </summary>
        public IFontBuilder TextBold()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe035)}");
        }

        public IFontBuilder TextItalic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe036)}");
        }

        public IFontBuilder TextUnderline()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe037)}");
        }

        public IFontBuilder TextStrikethrough()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe038)}");
        }

        public IFontBuilder TextOverline()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe039)}");
        }

        public IFontBuilder TextSize()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe03a)}");
        }

        public IFontBuilder TextSizePlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe03b)}");
        }

        public IFontBuilder TextSizeMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe03c)}");
        }

        public IFontBuilder TextSizeUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe03d)}");
        }

        public IFontBuilder TextSizeDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe03e)}");
        }

        public IFontBuilder TextSerif()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe03f)}");
        }

        public IFontBuilder TextSans()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe040)}");
        }

        public IFontBuilder TextScript()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe041)}");
        }

        public IFontBuilder TextAlignLeft()
        {
            // TextAlignLeft uses 0xe042, while AlignLeft further down uses 0xe05a; the two
            // similarly named methods draw different characters, 24 code points apart (0xe05a -
            // 0xe042 = 0x18).
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe042)}");
        }

        public IFontBuilder TextAlignCenter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe043)}");
        }

        public IFontBuilder TextAlignRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe044)}");
        }

        public IFontBuilder TextAlignJustify()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe045)}");
        }

        public IFontBuilder Crop()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe046)}");
        }

        public IFontBuilder Crosshair()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe047)}");
        }

        /// <summary>
        /// The dimension glyphs take 0xe048 to 0xe055, but DimensionLineWidth, the one with the
        /// plainest name, is declared last of the group and takes the highest value, 0xe055.
        /// </summary>
        public IFontBuilder DimensionLineWidthShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe048)}");
        }

        public IFontBuilder DimensionLineHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe049)}");
        }

        public IFontBuilder DimensionLineHeightShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe04a)}");
        }

        public IFontBuilder DimensionBoxWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe04b)}");
        }

        public IFontBuilder DimensionBoxHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe04c)}");
        }

        public IFontBuilder DimensionArrowLineWidthThick()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe04d)}");
        }

        public IFontBuilder DimensionArrowLineWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe04e)}");
        }

        public IFontBuilder DimensionArrowLineWidthShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe04f)}");
        }

        public IFontBuilder DimensionArrowLineHeightThick()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe050)}");
        }

        public IFontBuilder DimensionArrowLineHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe051)}");
        }

        public IFontBuilder DimensionArrowLineHeightShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe052)}");
        }

        public IFontBuilder DimensionArrowBoxWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe053)}");
        }

        public IFontBuilder DimensionArrowBoxHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe054)}");
        }

        public IFontBuilder DimensionLineWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe055)}");
        }

        /// <summary>
        /// The four layer-arrange glyphs take 0xe056 to 0xe059 in declaration order.
        /// </summary>
        public IFontBuilder LayerArrangeSolidSendtoback()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe056)}");
        }

        public IFontBuilder LayerArrangeSolidBringtofront()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe057)}");
        }

        public IFontBuilder LayerArrangeSolidSendbackward()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe058)}");
        }

        public IFontBuilder LayerArrangeSolidBringforward()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe059)}");
        }

        public IFontBuilder AlignLeft()
        {
            // AlignLeft through AlignJustify take 0xe05a to 0xe05d; they are separate glyphs from
            // the TextAlign group above.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe05a)}");
        }

        public IFontBuilder AlignCenter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe05b)}");
        }

        public IFontBuilder AlignRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe05c)}");
        }

        public IFontBuilder AlignJustify()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe05d)}");
        }

        public IFontBuilder Printer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe05e)}");
        }

        public IFontBuilder PrinterText()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe05f)}");
        }

        public IFontBuilder PrinterBlank()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe060)}");
        }

        public IFontBuilder Layer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe061)}");
        }

        public IFontBuilder LayerDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe062)}");
        }

        public IFontBuilder LayerUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe063)}");
        }

        public IFontBuilder LayerAdd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe064)}");
        }

        public IFontBuilder LayerMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe065)}");
        }

        public IFontBuilder LayerDelete()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe066)}");
        }

        public IFontBuilder ImageExport()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe067)}");
        }

        public IFontBuilder ImageGallery()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe068)}");
        }

        /// <summary>
        /// The list glyphs start at 0xe069; the run stays consecutive up to ListStar at 0xe06d.
        /// </summary>
        public IFontBuilder ListOne()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe069)}");
        }

        public IFontBuilder ListTwo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe06a)}");
        }

        public IFontBuilder List()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe06b)}");
        }

        public IFontBuilder ListCreate()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe06c)}");
        }

        /// <summary>
        /// ListStar, at 0xe06d, is the last method whose code point is one above the method
        /// declared before it; from here on declaration order and code point order part ways.
        /// </summary>
        public IFontBuilder ListStar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe06d)}");
        }

        /// <summary>
        /// ListGear takes 0xe06f, skipping 0xe06e; that value belongs to Appbarcursordefault near
        /// the end of the class.
        /// </summary>
        public IFontBuilder ListGear()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe06f)}");
        }

        public IFontBuilder ListSelect()
        {
            // ListSelect takes 0xe070; the next method jumps to 0xe076.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe070)}");
        }

        /// <summary>
        /// ListReorderDown starts a second consecutive run at 0xe076 that goes on through
        /// FolderEllipsis at 0xe084. Of the values between, 0xe071 and 0xe072 are used by the
        /// cursor methods at the end of the class, and 0xe073 to 0xe075 are used by no method here.
        /// </summary>
        public IFontBuilder ListReorderDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe076)}");
        }

        public IFontBuilder ListReorder()
        {
            // ListReorder sits at 0xe077, between ListReorderDown (0xe076) and ListReorderUp
            // (0xe078), following the declaration order.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe077)}");
        }

        public IFontBuilder ListReorderUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe078)}");
        }

        public IFontBuilder ListHidden()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe079)}");
        }

        public IFontBuilder ListMerge()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe07a)}");
        }

        public IFontBuilder SectionExpandAll()
        {
            // The four section glyphs take 0xe07b to 0xe07e, with the expand and collapse variants
            // alternating.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe07b)}");
        }

        public IFontBuilder SectionCollapseAll()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe07c)}");
        }

        public IFontBuilder SectionExpand()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe07d)}");
        }

        public IFontBuilder SectionCollapse()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe07e)}");
        }

        public IFontBuilder CheckmarkCross()
        {
            // The two checkmark glyphs take 0xe07f and 0xe080.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe07f)}");
        }

        public IFontBuilder CheckmarkUncrossed()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe080)}");
        }

        public IFontBuilder FolderOpen()
        {
            // The folder glyphs take 0xe081 to 0xe084; FolderOpen is declared first and so takes
            // the lowest value, ahead of Folder.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe081)}");
        }

        public IFontBuilder Folder()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe082)}");
        }

        public IFontBuilder FolderLock()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe083)}");
        }

        public IFontBuilder FolderEllipsis()
        {
            // 0xe084 (57476) is the highest code point used anywhere in the class; it lies 0x84
            // (132) above the first, 0xe000.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe084)}");
        }

        /// <summary>
        /// The three cursor methods are declared after the folder glyphs but take lower code
        /// points: 0xe06e here, then 0xe071 and 0xe072. These are the values skipped by the list
        /// methods, so no two methods in the class share a code point. When adding a glyph, check
        /// the whole class for the chosen value, not only the last method.
        /// </summary>
        public IFontBuilder Appbarcursordefault()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe06e)}");
        }

        public IFontBuilder Appbarcursordefaultoutline()
        {
            // 0xe071 is the value that falls between ListSelect (0xe070) and the unused 0xe073 to
            // 0xe075.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe071)}");
        }

        public IFontBuilder Appbarcursorhand()
        {
            // 0xe072 is the last code point handed out by this class.
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, $"{System.Char.ConvertFromUtf32(0xe072)}");
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IFluentInterface reference.
        /// Inside it the simple name GetType cannot bind to this explicit member, so the call
        /// resolves to object.GetType(), returns the runtime type of the instance and does not
        /// recurse.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
