/*
 * Builds one iText paragraph from the text gathered by the Unicode text base class, then attaches
 * styling, an optional named destination and an optional action. Callers set it up fluently
 * through TextStyle, Action and ReferenceForThis. They then either call Build, or call
 * AddToDocumentHere, which builds, adds the result to the builder's document and returns that
 * builder for further chaining.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Reference;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;
using iText.Layout.Element;

namespace FluentPDF.Text.Regular {
	/// <summary>
	/// 基本書式テキスト
	/// </summary>
	internal class RegularTextBuilder : UnicodeTextBuilder<IRegularTextBuilder>, IRegularTextBuilder {

		/// <summary>
		/// テキストスタイル
		/// </summary>
		internal TextStyle TextStyleObject = new TextStyle();
		
		/// <summary>
		/// テキストを表示にて参照されるアクション
		/// </summary>
		protected string ParagraphReferenceForThis;

		/// <summary>
		/// アクション
		/// </summary>
		private readonly  FluentPDF.Action.Action<IRegularTextBuilder> action;
		
		private Paragraph paragraph;

		/// <summary>
		/// 基本テキストの生成
		/// </summary>
		internal RegularTextBuilder(IPdfBuilder pdfBuilder, string paragraphText )  {
			PdfBuilder = pdfBuilder;
			action = new FluentPDF.Action.Action<IRegularTextBuilder>(this, pdfBuilder );
			SetBuilder(this);
			Append(paragraphText);
		}

		/// <summary>
		/// 属性:基本書式テキスト
		/// </summary>
		public ITextStyleBuilder<IRegularTextBuilder> TextStyle => new TextStyleBuilder<IRegularTextBuilder>(this, TextStyleObject);
		
		/// <summary>
		/// 属性:アクション
		/// </summary>
		public IAction<IRegularTextBuilder> Action => action;
		
		/// <summary>
		/// テキストを表示にて参照されるアクション
		/// </summary>
		public IRegularTextBuilder ReferenceForThis(string referenceName) {
        	// The name is only stored here and is applied to the paragraph when Build runs, so it
        	// must be set before building.
        	ParagraphReferenceForThis = referenceName;
        	return this;
        }
		
		/// <summary>
		/// ドキュメントにオブジェクトを追加	
		/// </summary>
		public IPdfBuilder AddToDocumentHere() {
			// システムに登録
			PdfBuilder.Document.Add( Build() );
			
			// 後続処理への移行
			return PdfBuilder;
		}

		/// <summary>
		/// オブジェクトを構築
		/// </summary>
        public virtual BlockElementAction Build() {
            // オブジェクト構築
            paragraph = CreateParagraph().
			            SetPadding(0).        // パディング
			            SetMargin(0);        // マージン 
			
			// テキストを表示にて参照されるアクション
			SetReferenceForThis();
			
			// ハイパーリンク等は無し
			if( !action.GetHasAction() ){
				return new BlockElementAction(paragraph);
			}
			
			// ツールチップ付加
			if( action.GetHasToolTip() ){
				// The checks run in priority order: tooltip, then in-document reference, then
				// hyperlink, and only the first one set is attached. A tooltip string is shown
				// with its own font; otherwise the tooltip object is placed in the panel.
				return action.GetToolTipString() != null
					        ?  new BlockElementAction(paragraph, action.GetToolTipString(), action.GetToolTipStringFont(), true)			// パネルに文字を表示
					        :  new BlockElementAction(paragraph, action.GetToolTip(), true);										// パネルにオブジェクトを格納
			}

			// 文書内参照にリンク付加
			if( action.GetHasReferenceTo() ){
				return new BlockElementAction(paragraph, action.GetReferenceTo(), true);
			}				

			// リンク付加
			if( action.GetHasHyperlink() ) {
				return new BlockElementAction(paragraph, action.GetURI(), true, true);
			}				
			
			// Reached when an action is flagged but none of the three kinds is set, so the
			// paragraph goes out without one.
			return new BlockElementAction(paragraph);
        }

		/// <summary>
		/// テキストのサイズを取得する
		/// </summary>
		public PdfPoint GetTextSize(){
			return GetTextSize( TextStyleObject.Size )
				.Scale( 1 / Conversion.PointToMillimeterFloat );
		}
		
		/// <summary>
		/// Paragraphを生成する
		/// </summary>
        private Paragraph CreateParagraph(){
			// The font is set after the style is applied, so Fonts.Regular is the font left on the
			// paragraph.
			var textObject =  new Paragraph( GetText() );
			return TextStyleObject.Style( textObject )
			             .SetFont(Fonts.Regular);
		}

		
		/// <summary>
		/// テキストを表示にて参照されるアクション
		/// </summary>
		private void SetReferenceForThis(){
			// A null or empty name adds no destination.
			if( !string.IsNullOrEmpty( ParagraphReferenceForThis ) ){
				paragraph.SetDestination(ParagraphReferenceForThis);
			}
		}

		/// <summary>
		/// 型取得(コンソール用）
		/// </summary>
		Type IFluentInterface.GetType(){
			return GetType();
		}
	}
}
