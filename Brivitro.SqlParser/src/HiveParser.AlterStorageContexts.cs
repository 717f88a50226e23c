using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	public partial class AlterIndexStatementSuffixContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterIndexStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterIndexStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterIndexStatementSuffix(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixFileFormatContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(HiveParser.KW_SET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_FILEFORMAT() { return GetToken(HiveParser.KW_FILEFORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public FileFormatContext fileFormat() {
			return GetRuleContext<FileFormatContext>(0);
		}
		public AlterStatementSuffixFileFormatContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixFileFormat; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixFileFormat(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixFileFormat(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixFileFormat(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixClusterbySortbyContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_NOT() { return GetToken(HiveParser.KW_NOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CLUSTERED() { return GetToken(HiveParser.KW_CLUSTERED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SORTED() { return GetToken(HiveParser.KW_SORTED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableBucketsContext tableBuckets() {
			return GetRuleContext<TableBucketsContext>(0);
		}
		public AlterStatementSuffixClusterbySortbyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixClusterbySortby; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixClusterbySortby(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixClusterbySortby(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixClusterbySortby(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterTblPartitionStatementSuffixSkewedLocationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(HiveParser.KW_SET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SKEWED() { return GetToken(HiveParser.KW_SKEWED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_LOCATION() { return GetToken(HiveParser.KW_LOCATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedLocationsContext skewedLocations() {
			return GetRuleContext<SkewedLocationsContext>(0);
		}
		public AlterTblPartitionStatementSuffixSkewedLocationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterTblPartitionStatementSuffixSkewedLocation; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterTblPartitionStatementSuffixSkewedLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterTblPartitionStatementSuffixSkewedLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterTblPartitionStatementSuffixSkewedLocation(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class SkewedLocationsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedLocationsListContext skewedLocationsList() {
			return GetRuleContext<SkewedLocationsListContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public SkewedLocationsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedLocations; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedLocations(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedLocations(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedLocations(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class SkewedLocationsListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedLocationMapContext[] skewedLocationMap() {
			return GetRuleContexts<SkewedLocationMapContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedLocationMapContext skewedLocationMap(int i) {
			return GetRuleContext<SkewedLocationMapContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public SkewedLocationsListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedLocationsList; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedLocationsList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedLocationsList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedLocationsList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class SkewedLocationMapContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedValueLocationElementContext skewedValueLocationElement() {
			return GetRuleContext<SkewedValueLocationElementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EQUAL() { return GetToken(HiveParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		public SkewedLocationMapContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedLocationMap; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedLocationMap(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedLocationMap(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedLocationMap(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixLocationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(HiveParser.KW_SET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_LOCATION() { return GetToken(HiveParser.KW_LOCATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		public AlterStatementSuffixLocationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixLocation; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixLocation(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixSkewedbyContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public TableSkewedContext tableSkewed() {
			return GetRuleContext<TableSkewedContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_NOT() { return GetToken(HiveParser.KW_NOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SKEWED() { return GetToken(HiveParser.KW_SKEWED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public StoredAsDirsContext storedAsDirs() {
			return GetRuleContext<StoredAsDirsContext>(0);
		}
		public AlterStatementSuffixSkewedbyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixSkewedby; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixSkewedby(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixSkewedby(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixSkewedby(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixExchangePartitionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_EXCHANGE() { return GetToken(HiveParser.KW_EXCHANGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec() {
			return GetRuleContext<PartitionSpecContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_WITH() { return GetToken(HiveParser.KW_WITH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		public AlterStatementSuffixExchangePartitionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixExchangePartition; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixExchangePartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixExchangePartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixExchangePartition(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixRenamePartContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_RENAME() { return GetToken(HiveParser.KW_RENAME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_TO() { return GetToken(HiveParser.KW_TO, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec() {
			return GetRuleContext<PartitionSpecContext>(0);
		}
		public AlterStatementSuffixRenamePartContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixRenamePart; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixRenamePart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixRenamePart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixRenamePart(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixStatsPartContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_UPDATE() { return GetToken(HiveParser.KW_UPDATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_STATISTICS() { return GetToken(HiveParser.KW_STATISTICS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_FOR() { return GetToken(HiveParser.KW_FOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(HiveParser.KW_SET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TablePropertiesContext tableProperties() {
			return GetRuleContext<TablePropertiesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COLUMN() { return GetToken(HiveParser.KW_COLUMN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COMMENT() { return GetToken(HiveParser.KW_COMMENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		public AlterStatementSuffixStatsPartContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixStatsPart; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixStatsPart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixStatsPart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixStatsPart(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixMergeFilesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CONCATENATE() { return GetToken(HiveParser.KW_CONCATENATE, 0); }
		public AlterStatementSuffixMergeFilesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixMergeFiles; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixMergeFiles(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixMergeFiles(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixMergeFiles(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixBucketNumContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_INTO() { return GetToken(HiveParser.KW_INTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode Number() { return GetToken(HiveParser.Number, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_BUCKETS() { return GetToken(HiveParser.KW_BUCKETS, 0); }
		public AlterStatementSuffixBucketNumContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterStatementSuffixBucketNum; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixBucketNum(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixBucketNum(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixBucketNum(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class CreateIndexStatementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CREATE() { return GetToken(HiveParser.KW_CREATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_INDEX() { return GetToken(HiveParser.KW_INDEX, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_ON() { return GetToken(HiveParser.KW_ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode[] KW_TABLE() { return GetTokens(HiveParser.KW_TABLE); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_TABLE(int i) {
			return GetToken(HiveParser.KW_TABLE, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext[] tableName() {
			return GetRuleContexts<TableNameContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName(int i) {
			return GetRuleContext<TableNameContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnParenthesesListContext[] columnParenthesesList() {
			return GetRuleContexts<ColumnParenthesesListContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnParenthesesListContext columnParenthesesList(int i) {
			return GetRuleContext<ColumnParenthesesListContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_AS() { return GetToken(HiveParser.KW_AS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_WITH() { return GetToken(HiveParser.KW_WITH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_DEFERRED() { return GetToken(HiveParser.KW_DEFERRED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_REBUILD() { return GetToken(HiveParser.KW_REBUILD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_IDXPROPERTIES() { return GetToken(HiveParser.KW_IDXPROPERTIES, 0); }
	}
}
