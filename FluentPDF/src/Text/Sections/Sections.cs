/*
 * Keeps static, process-wide state for numbering headings and building the PDF outline: one
 * counter per heading level from chapter down to the sixth sub-level, and the last outline entry
 * made at each level so deeper entries can nest under it. ResetBookMark binds this state to a
 * document's root outline and zeroes it; it has to run before the headings of each new document,
 * because nothing else clears the state. For each heading, GetSectionIndex advances the counter
 * for that level and zeroes the deeper ones. CreateBookMark then adds an outline entry whose
 * number is read from the same counters. Deeper levels are treated as larger SectionType values,
 * and headings deeper than the configured minimum index level get neither a number nor a bookmark.
 */
using System;
using FluentPDF.File;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using SectionType = FluentPDF.Enum.SectionType;

namespace FluentPDF.Text.Sections {
	/// <summary>
	/// 各セクションのインデックス生成・ブックマークリングオブジェクト一時保管オブジェクト
	/// </summary>
	internal static class Sections {
		/// <summary>
		/// ドキュメントルート
		/// </summary>
		private static PdfOutline documentOutLine = null;
		
		/// <summary>
		/// チャプターのブックマーク参照
		/// </summary>
		private static PdfOutline chapterBookMark;
	
		/// <summary>
		/// セクションのブックマーク参照
		/// </summary>
		private static PdfOutline sectionBookMark;
	
		/// <summary>
		/// サブセクションのブックマーク参照
		/// </summary>
		private static PdfOutline subSectionBookMark;
		
		/// <summary>
		/// サブサブセクションのブックマーク参照
		/// </summary>
		private static PdfOutline sub2SectionBookMark;
		
		/// <summary>
		/// サブサブサブセクションのブックマーク参照
		/// </summary>
		private static PdfOutline sub3SectionBookMark;
		
		/// <summary>
		/// サブサブサブサブセクションのブックマーク参照
		/// </summary>
		private static PdfOutline sub4SectionBookMark;
		
		/// <summary>
		/// サブサブサブサブサブセクションのブックマーク参照
		/// </summary>
		private static PdfOutline sub5SectionBookMark;
		
		/// <summary>
		/// セクションインデックス
		/// </summary>
		private static int sectionIndex = 0;

		/// <summary>
		/// サブセクションインデックス
		/// </summary>
		private static int subSectionIndex = 0;

		/// <summary>
		/// サブサブセクションインデックス
		/// </summary>
		private static int sub2SectionIndex = 0;
		
		/// <summary>
		/// サブサブサブセクションインデックス
		/// </summary>
		private static int sub3SectionIndex = 0;
		
		/// <summary>
		/// サブサブサブサブセクションインデックス
		/// </summary>
		private static int sub4SectionIndex = 0;
		
		/// <summary>
		///サブサブサブサブサブセクションインデックス
		/// </summary>
		private static int sub5SectionIndex = 0;
		
		/// <summary>
		///サブサブサブサブサブサブセクションインデックス
		/// </summary>
		private static int sub6SectionIndex = 0;
		
		
		/// <summary>
		/// チャプターレベルブックマークインデックス
		/// </summary>
		static int ChapterIndex { get; set; }
		
		/// <summary>
		/// セクションレベルブックマークインデックス
		/// </summary>
		static int SectionIndex {
			// Reading a zero counter clamps it to 1 and stores that, so a heading that skips a
			// level still shows 1 there. For example, after chapter 2 a SubSection gives 2.1.1,
			// and a later Section then counts on to 2.2.
			get {
				sectionIndex = Math.Max(sectionIndex, 1 );
				return sectionIndex;
			}
		}

		/// <summary>
		/// サブセクションレベルブックマークインデックス
		/// </summary>
		static int SubSectionIndex {
			get{
				subSectionIndex = Math.Max(subSectionIndex, 1 );
				return subSectionIndex; 
			}
		}

		/// <summary>
		/// サブサブセクションレベルブックマークインデックス
		/// </summary>
		static int Sub2SectionIndex {
			get{ 
				sub2SectionIndex =Math.Max(sub2SectionIndex, 1 );
				return sub2SectionIndex; 
			}
		}
		
		/// <summary>
		/// サブサブサブセクションレベルブックマークインデックス
		/// </summary>
		static int Sub3SectionIndex {
			get{
				sub3SectionIndex = Math.Max(sub3SectionIndex, 1 );
				return sub3SectionIndex; 
			}
		}
		
		/// <summary>
		/// サブサブサブサブセクションレベルブックマークインデックス
		/// </summary>
		static int Sub4SectionIndex {
			get{ 
				sub4SectionIndex = Math.Max( sub4SectionIndex, 1 );
				return sub4SectionIndex; 
			}
		}
		
		/// <summary>
		/// サブサブサブサブサブセクションレベルブックマークインデックス
		/// </summary>
		static int Sub5SectionIndex {
			get{ 
				sub5SectionIndex = Math.Max( sub5SectionIndex, 1 );
				return sub5SectionIndex; 
			}
		}
		
		
		/// <summary>
		/// サブサブサブサブサブサブセクションレベルブックマークインデックス
		/// </summary>
		static int Sub6SectionIndex {
			get{ 
				sub6SectionIndex = Math.Max( sub6SectionIndex, 1 );
				return sub6SectionIndex; 
			}
		}

		/// <summary>
		/// ブックマークリングオブジェクト初期化
		/// </summary>
		internal static void ResetBookMark(IPdfBuilder pdfBuilder){
			// Without a document there is no outline to attach to, and the previous state is left
			// as it is.
			if( pdfBuilder.Document == null ){
				return ;
			}
			
			// Top-level entries are hung under this root, because GetParentOutLine falls back to
			// it.
			documentOutLine = pdfBuilder.Document.GetPdfDocument().GetOutlines(true);
			documentOutLine.SetTitle( "Document") ;
	
			// All counters go back to zero so the first chapter after a reset numbers as 1. The
			// stored bookmark references are cleared as well.
			chapterBookMark = null;
			ResetLowerLevelOutLine(SectionType.Chapter);
			ChapterIndex = 0;
			sectionIndex = 0;
			subSectionIndex = 0;
			sub2SectionIndex = 0;
			sub3SectionIndex = 0;
			sub4SectionIndex = 0;
			sub5SectionIndex = 0;
			sub6SectionIndex = 0;			
		}
		
		/// <summary>
		/// セクションに対してのしおりを作る
		/// </summary>
		internal static void CreateBookMark(IPdfBuilder pdfBuilder, SectionType type, string sectionText, string sectionReference, bool hasSectionNumber ){
			// A heading deeper than the configured minimum index level gets no bookmark at all.
			if( pdfBuilder.Settings.Section.GetMinimumSectionIndexLevel() < type ){
				return;
			}

			var level = pdfBuilder.Settings.Section.GetMinimumOpenBookMarkLevel();
			var name = "";
			// The number comes from the counters as they stand, so it matches the heading only if
			// GetSectionIndex for that heading ran first.
			if( hasSectionNumber ){
				name += GetIndexString(
					(int)pdfBuilder.Settings.Section.GetMinimumSectionIndexLevel(),
					type ) + " ";
			}

			name += sectionText;
			// The new entry is linked to the named destination sectionReference.
			CreateOutLine( (int)level, type, name )
	        	.AddAction( PdfAction.CreateGoTo( sectionReference ) );
		}
		
		/// <summary>
		/// セクションインデックスを生成する
		/// </summary>
		internal static string GetSectionIndex(IPdfBuilder pdfBuilder, SectionType type) {
			var minimumLevel = (int)pdfBuilder.Settings.Section.GetMinimumSectionIndexLevel();
			// Deeper than the configured level: no number is returned and no counter changes.
			if( minimumLevel < (int)type ){
				return "";
			}
			
			// The cascade runs from the deepest level upward. Each level deeper than type is
			// zeroed on the way, the counter for type itself is incremented, and shallower
			// counters are left alone. For example, with counters at 1.3.2, a Section sets
			// sectionIndex to 4, zeroes subSectionIndex and returns 1.4.
			if( type == SectionType.Sub6Section ){
				sub6SectionIndex ++;
				return GetIndexString( minimumLevel,  type );
			}else{
				sub6SectionIndex = 0;
			}
			
			if( type == SectionType.Sub5Section ){
				sub5SectionIndex ++;
				return GetIndexString( minimumLevel,  type );
			}else{
				sub5SectionIndex = 0;
			}
			
			if( type == SectionType.Sub4Section ){
				sub4SectionIndex ++;
				return GetIndexString( minimumLevel,  type );
			}else{
				sub4SectionIndex = 0;
			}
			
			if( type == SectionType.Sub3Section ){
				sub3SectionIndex ++;
				return GetIndexString( minimumLevel,  type );
			}else{
				sub3SectionIndex = 0;
			}
			
			if( type == SectionType.Sub2Section ){
				sub2SectionIndex ++;
				return GetIndexString( minimumLevel,  type );
			}else{
				sub2SectionIndex = 0;
			}
			
			if( type == SectionType.SubSection ){
				subSectionIndex ++;
				return GetIndexString( minimumLevel,  type );
			} else {
				subSectionIndex = 0;
			}
				
			if( type == SectionType.Section ){
				sectionIndex ++;
				return GetIndexString( minimumLevel,  type );
			}else{
				sectionIndex = 0;
			}

			// Only a chapter gets this far among the listed levels, and by now every deeper
			// counter has been zeroed.
			ChapterIndex ++;
			return GetIndexString( minimumLevel,  type );
		}

		/// <summary>
		/// インデックス文字列を生成する
		/// </summary>
		private static string GetIndexString( int minimumLevel,  SectionType type ){
			if( minimumLevel < (int)type ){
				return "";
			}
			
			// The padding after the number grows by one space per level down to the second
			// sub-level, then stays at five spaces.
			switch ( type){
				case SectionType.Chapter :
					return $"{ChapterIndex}  ";
				case SectionType.Section :
					return $"{ChapterIndex}.{SectionIndex}   ";
				case SectionType.SubSection :
					return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}    ";
				case SectionType.Sub2Section :
					return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}     ";
				case SectionType.Sub3Section :
					return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}     ";
				case SectionType.Sub4Section :
					return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}.{Sub4SectionIndex}     ";
				case SectionType.Sub5Section :
					return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}.{Sub4SectionIndex}.{Sub5SectionIndex}     ";
				case SectionType.Sub6Section :
					return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}.{Sub4SectionIndex}.{Sub5SectionIndex}.{Sub6SectionIndex}     ";
				default :
					throw new ArgumentOutOfRangeException( "type", type, null );
			}
		}

		/// <summary>
		/// セクションに対してのしおりを作る
		/// </summary>
		private static PdfOutline CreateOutLine(int bookMarkOpenLevel,  SectionType type, string sectionText ){
			// Deeper stored entries are dropped first, so GetParentOutLine cannot pick an entry
			// left from an earlier branch. For example, a new Section clears the old subsection
			// entries, and the next SubSection nests under the new section.
			ResetLowerLevelOutLine(type);
			var parentOutLine = GetParentOutLine( type ).AddOutline(sectionText);
			switch( type ){
				case SectionType.Chapter : 
					chapterBookMark = parentOutLine;
					// An entry is collapsed when the open-level setting is at or below its own
					// level value; shallower entries are left as created.
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;
					
				case SectionType.Section : 
					sectionBookMark = parentOutLine;
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;

				case SectionType.SubSection : 
					subSectionBookMark = parentOutLine;
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;
				
				case SectionType.Sub2Section : 
					sub2SectionBookMark = parentOutLine;
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;
				
				case SectionType.Sub3Section : 
					sub3SectionBookMark = parentOutLine;
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;
				
				case SectionType.Sub4Section : 
					sub4SectionBookMark = parentOutLine;
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;
					
				case SectionType.Sub5Section : 
					sub5SectionBookMark = parentOutLine;
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;
					
				case SectionType.Sub6Section : 
					if( bookMarkOpenLevel <= (int)type ){
						parentOutLine.SetOpen(false);
					}
					return parentOutLine;
				
				default : 
					throw new ArgumentOutOfRangeException( "type", type, null );
			}
			
		}

		/// <summary>
		/// ブックマークレベルごとに生成するブックマークリングオブジェクトを割り出す
		/// </summary>
		private static PdfOutline GetParentOutLine( SectionType type ){
			// Searches from the deepest possible parent upward and takes the first stored entry,
			// skipping levels that have none. For example, a SubSection right after a Chapter has
			// no section entry, so it nests under the chapter; with nothing stored at all, it goes
			// under the document root.
			if( SectionType.Sub6Section <= type && sub5SectionBookMark != null ){
				return sub5SectionBookMark;
			}
			if( SectionType.Sub5Section <= type && sub4SectionBookMark != null ){
				return sub4SectionBookMark;
			}
			if( SectionType.Sub4Section <= type && sub3SectionBookMark != null ){
				return sub3SectionBookMark;
			}
			if( SectionType.Sub3Section <= type && sub2SectionBookMark != null ){
				return sub2SectionBookMark;
			}
			if( SectionType.Sub2Section <= type && subSectionBookMark != null ){
				return subSectionBookMark;
			}
			if( SectionType.SubSection <= type && sectionBookMark != null ){
				return sectionBookMark;
			}
			if( SectionType.Section <= type && chapterBookMark != null ){
				return chapterBookMark;
			}
			return documentOutLine;
		}

		/// <summary>
		/// ブックマークリングオブジェクト削除
		/// </summary>
		private static void ResetLowerLevelOutLine( SectionType type ){
			// Clears each stored entry deeper than type; the entry at type's own level is kept
			// until CreateOutLine replaces it.
			if( type < SectionType.Sub6Section ){
				sub5SectionBookMark = null;
			}
			if( type < SectionType.Sub5Section ){
				sub4SectionBookMark = null;
			}
			if( type < SectionType.Sub4Section ){
				sub3SectionBookMark = null;
			}
			if( type < SectionType.Sub3Section ){
				sub2SectionBookMark = null;
			}
			if( type < SectionType.Sub2Section ){
				subSectionBookMark = null;
			}
			if( type < SectionType.SubSection ){
				sectionBookMark = null;
			}
		}
	}
}
