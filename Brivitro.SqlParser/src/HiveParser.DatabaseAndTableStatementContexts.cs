using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	public partial class DbPropertiesListContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public HiveParser.KeyValuePropertyContext keyValueProperty(int i) {
				return GetRuleContext<HiveParser.KeyValuePropertyContext>(i);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode COMMA(int i) {
				return GetToken(HiveParser.COMMA, i);
			}
			public DbPropertiesListContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_dbPropertiesList; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterDbPropertiesList(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitDbPropertiesList(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitDbPropertiesList(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class SwitchDatabaseStatementContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_USE() { return GetToken(HiveParser.KW_USE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public IdentifierContext identifier() {
				return GetRuleContext<IdentifierContext>(0);
			}
			public SwitchDatabaseStatementContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_switchDatabaseStatement; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterSwitchDatabaseStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitSwitchDatabaseStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitSwitchDatabaseStatement(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class DropDatabaseStatementContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_DROP() { return GetToken(HiveParser.KW_DROP, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public IdentifierContext identifier() {
				return GetRuleContext<IdentifierContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_DATABASE() { return GetToken(HiveParser.KW_DATABASE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_SCHEMA() { return GetToken(HiveParser.KW_SCHEMA, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public IfExistsContext ifExists() {
				return GetRuleContext<IfExistsContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public RestrictOrCascadeContext restrictOrCascade() {
				return GetRuleContext<RestrictOrCascadeContext>(0);
			}
			public DropDatabaseStatementContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_dropDatabaseStatement; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterDropDatabaseStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitDropDatabaseStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitDropDatabaseStatement(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class DatabaseCommentContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_COMMENT() { return GetToken(HiveParser.KW_COMMENT, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
			public DatabaseCommentContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_databaseComment; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterDatabaseComment(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitDatabaseComment(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitDatabaseComment(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class CreateTableStatementContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_CREATE() { return GetToken(HiveParser.KW_CREATE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public TableNameContext[] tableName() {
				return GetRuleContexts<TableNameContext>();
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TableNameContext tableName(int i) {
				return GetRuleContext<TableNameContext>(i);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_LIKE() { return GetToken(HiveParser.KW_LIKE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_TEMPORARY() { return GetToken(HiveParser.KW_TEMPORARY, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_EXTERNAL() { return GetToken(HiveParser.KW_EXTERNAL, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public IfNotExistsContext ifNotExists() {
				return GetRuleContext<IfNotExistsContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TableRowFormatContext tableRowFormat() {
				return GetRuleContext<TableRowFormatContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TableFileFormatContext tableFileFormat() {
				return GetRuleContext<TableFileFormatContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TableLocationContext tableLocation() {
				return GetRuleContext<TableLocationContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TablePropertiesPrefixedContext tablePropertiesPrefixed() {
				return GetRuleContext<TablePropertiesPrefixedContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ColumnNameTypeOrConstraintListContext columnNameTypeOrConstraintList() {
				return GetRuleContext<ColumnNameTypeOrConstraintListContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public TableCommentContext tableComment() {
				return GetRuleContext<TableCommentContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TablePartitionContext tablePartition() {
				return GetRuleContext<TablePartitionContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TableBucketsContext tableBuckets() {
				return GetRuleContext<TableBucketsContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public TableSkewedContext tableSkewed() {
				return GetRuleContext<TableSkewedContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_AS() { return GetToken(HiveParser.KW_AS, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public SelectStatementWithCTEContext selectStatementWithCTE() {
				return GetRuleContext<SelectStatementWithCTEContext>(0);
			}
			public CreateTableStatementContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_createTableStatement; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterCreateTableStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitCreateTableStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitCreateTableStatement(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class TruncateTableStatementContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_TRUNCATE() { return GetToken(HiveParser.KW_TRUNCATE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public TablePartitionPrefixContext tablePartitionPrefix() {
				return GetRuleContext<TablePartitionPrefixContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_COLUMNS() { return GetToken(HiveParser.KW_COLUMNS, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ColumnNameListContext columnNameList() {
				return GetRuleContext<ColumnNameListContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
			public TruncateTableStatementContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_truncateTableStatement; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterTruncateTableStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitTruncateTableStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitTruncateTableStatement(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class DropTableStatementContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_DROP() { return GetToken(HiveParser.KW_DROP, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public TableNameContext tableName() {
				return GetRuleContext<TableNameContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public IfExistsContext ifExists() {
				return GetRuleContext<IfExistsContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_PURGE() { return GetToken(HiveParser.KW_PURGE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ReplicationClauseContext replicationClause() {
				return GetRuleContext<ReplicationClauseContext>(0);
			}
			public DropTableStatementContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_dropTableStatement; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterDropTableStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitDropTableStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitDropTableStatement(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class AlterStatementContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_ALTER() { return GetToken(HiveParser.KW_ALTER, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public TableNameContext tableName() {
				return GetRuleContext<TableNameContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterTableStatementSuffixContext alterTableStatementSuffix() {
				return GetRuleContext<AlterTableStatementSuffixContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_VIEW() { return GetToken(HiveParser.KW_VIEW, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterViewStatementSuffixContext alterViewStatementSuffix() {
				return GetRuleContext<AlterViewStatementSuffixContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_AS() { return GetToken(HiveParser.KW_AS, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_MATERIALIZED() { return GetToken(HiveParser.KW_MATERIALIZED, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterMaterializedViewStatementSuffixContext alterMaterializedViewStatementSuffix() {
				return GetRuleContext<AlterMaterializedViewStatementSuffixContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterDatabaseStatementSuffixContext alterDatabaseStatementSuffix() {
				return GetRuleContext<AlterDatabaseStatementSuffixContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_DATABASE() { return GetToken(HiveParser.KW_DATABASE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_SCHEMA() { return GetToken(HiveParser.KW_SCHEMA, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode KW_INDEX() { return GetToken(HiveParser.KW_INDEX, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterIndexStatementSuffixContext alterIndexStatementSuffix() {
				return GetRuleContext<AlterIndexStatementSuffixContext>(0);
			}
			public AlterStatementContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_alterStatement; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterAlterStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitAlterStatement(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitAlterStatement(this);
				else return visitor.VisitChildren(this);
			}
		}

	public class AlterTableStatementSuffixContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixRenameContext alterStatementSuffixRename() {
				return GetRuleContext<AlterStatementSuffixRenameContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixDropPartitionsContext alterStatementSuffixDropPartitions() {
				return GetRuleContext<AlterStatementSuffixDropPartitionsContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixAddPartitionsContext alterStatementSuffixAddPartitions() {
				return GetRuleContext<AlterStatementSuffixAddPartitionsContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixTouchContext alterStatementSuffixTouch() {
				return GetRuleContext<AlterStatementSuffixTouchContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixArchiveContext alterStatementSuffixArchive() {
				return GetRuleContext<AlterStatementSuffixArchiveContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixUnArchiveContext alterStatementSuffixUnArchive() {
				return GetRuleContext<AlterStatementSuffixUnArchiveContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixPropertiesContext alterStatementSuffixProperties() {
				return GetRuleContext<AlterStatementSuffixPropertiesContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixSkewedbyContext alterStatementSuffixSkewedby() {
				return GetRuleContext<AlterStatementSuffixSkewedbyContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixExchangePartitionContext alterStatementSuffixExchangePartition() {
				return GetRuleContext<AlterStatementSuffixExchangePartitionContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementPartitionKeyTypeContext alterStatementPartitionKeyType() {
				return GetRuleContext<AlterStatementPartitionKeyTypeContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixDropConstraintContext alterStatementSuffixDropConstraint() {
				return GetRuleContext<AlterStatementSuffixDropConstraintContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixAddConstraintContext alterStatementSuffixAddConstraint() {
				return GetRuleContext<AlterStatementSuffixAddConstraintContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterTblPartitionStatementSuffixContext alterTblPartitionStatementSuffix() {
				return GetRuleContext<AlterTblPartitionStatementSuffixContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public PartitionSpecContext partitionSpec() {
				return GetRuleContext<PartitionSpecContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixSetOwnerContext alterStatementSuffixSetOwner() {
				return GetRuleContext<AlterStatementSuffixSetOwnerContext>(0);
			}
			public AlterTableStatementSuffixContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_alterTableStatementSuffix; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.EnterAlterTableStatementSuffix(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				IHiveParserListener typedListener = listener as IHiveParserListener;
				if (typedListener != null) typedListener.ExitAlterTableStatementSuffix(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitAlterTableStatementSuffix(this);
				else return visitor.VisitChildren(this);
			}
		}

	public partial class AlterTblPartitionStatementSuffixContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixFileFormatContext alterStatementSuffixFileFormat() {
				return GetRuleContext<AlterStatementSuffixFileFormatContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixLocationContext alterStatementSuffixLocation() {
				return GetRuleContext<AlterStatementSuffixLocationContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixMergeFilesContext alterStatementSuffixMergeFiles() {
				return GetRuleContext<AlterStatementSuffixMergeFilesContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixSerdePropertiesContext alterStatementSuffixSerdeProperties() {
				return GetRuleContext<AlterStatementSuffixSerdePropertiesContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixRenamePartContext alterStatementSuffixRenamePart() {
				return GetRuleContext<AlterStatementSuffixRenamePartContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixBucketNumContext alterStatementSuffixBucketNum() {
				return GetRuleContext<AlterStatementSuffixBucketNumContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterTblPartitionStatementSuffixSkewedLocationContext alterTblPartitionStatementSuffixSkewedLocation() {
				return GetRuleContext<AlterTblPartitionStatementSuffixSkewedLocationContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixClusterbySortbyContext alterStatementSuffixClusterbySortby() {
				return GetRuleContext<AlterStatementSuffixClusterbySortbyContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixCompactContext alterStatementSuffixCompact() {
				return GetRuleContext<AlterStatementSuffixCompactContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixUpdateStatsColContext alterStatementSuffixUpdateStatsCol() {
				return GetRuleContext<AlterStatementSuffixUpdateStatsColContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixUpdateStatsContext alterStatementSuffixUpdateStats() {
				return GetRuleContext<AlterStatementSuffixUpdateStatsContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixRenameColContext alterStatementSuffixRenameCol() {
				return GetRuleContext<AlterStatementSuffixRenameColContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public AlterStatementSuffixAddColContext alterStatementSuffixAddCol() {
				return GetRuleContext<AlterStatementSuffixAddColContext>(0);
			}
			public AlterTblPartitionStatementSuffixContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
		    public override int RuleIndex { get { return RULE_alterTblPartitionStatementSuffix; } }
		}
}
