/*
 * Defines the parse-tree node types for Hive SQL statements about views and macros, for SHOW
 * identifiers, and for table clauses such as comments, partitioning, bucketing and skew. They are
 * nested in HiveParser, so they read its token and rule constants without qualifying them. Each
 * node exposes its matched children through accessors that look them up by token type, or by
 * context type and position, among the node's own children. An accessor returns null or an empty
 * array when that part was not matched. RuleIndex ties a node to its grammar rule, EnterRule and
 * ExitRule forward listener calls to the matching IHiveParserListener callback, and Accept sends a
 * visitor to the matching IHiveParserVisitor method. Listeners and visitors that lack the
 * Hive-specific interface are not rejected: a listener gets no call, and a visitor goes on into
 * the children instead.
 */
namespace HiveSql
{
    using System.Diagnostics;
    using Antlr4.Runtime;
    using Antlr4.Runtime.Atn;
    using Antlr4.Runtime.Misc;
    using Antlr4.Runtime.Tree;
    using DFA = Antlr4.Runtime.Dfa.DFA;

    public partial class HiveParser : Parser
    {
        public partial class DropMacroStatementContext : ParserRuleContext
        {
/// <summary>
/// GetToken returns the first child terminal whose token type is KW_TEMPORARY, or null when no such
/// child exists, so a caller tests presence by comparing with null. The attribute makes the
/// debugger step over this accessor when only user code is debugged.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_TEMPORARY() { return GetToken(HiveParser.KW_TEMPORARY, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_MACRO() { return GetToken(HiveParser.KW_MACRO, 0); }
/// <summary>
/// The identifier here is a raw terminal rather than a nested rule node, so its text is read
/// directly from the token, and only the first Identifier child is reachable through index 0.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode Identifier() { return GetToken(HiveParser.Identifier, 0); }
/// <summary>
/// Returns the first child of CLR type IfExistsContext, or null when that sub-rule did not match;
/// the lookup goes by type, so the child's position among tokens does not matter.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public IfExistsContext ifExists() {
			return GetRuleContext<IfExistsContext>(0);
		}
		/// <summary>
		/// invokingState is the ATN state in the parent rule from which this rule was entered; the
		/// base class stores it together with the parent so the rule stack can be traced upward.
		/// The parent is null for a root node.
		/// </summary>
		public DropMacroStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Identifies the grammar rule this node stands for; the runtime uses it to index the
		/// parser's rule-name table, for example when ToStringTree prints the tree.
		/// </summary>
		public override int RuleIndex { get { return RULE_dropMacroStatement; } }
		/// <summary>
		/// Called by ParseTreeWalker when it reaches this node, before any of its children, and by
		/// the parser itself while parsing when a parse listener is attached.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			// The as cast yields null for a listener that implements only the generic
			// IParseTreeListener, so such a listener is skipped silently instead of raising
			// InvalidCastException.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterDropMacroStatement(this);
		}
		/// <summary>
		/// Mirrors EnterRule but runs after every child has been walked, so a listener that pushes
		/// state on enter can pop it here in the same nesting order.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitDropMacroStatement(this);
		}
		/// <summary>
		/// Double dispatch: the node picks the visitor method that matches its own type, so a
		/// visitor needs no type switch over contexts.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			// The typed check needs the same TResult. For example, an IHiveParserVisitor of string
			// passed to Accept of object fails the cast and lands here, and VisitChildren
			// continues into the children without calling VisitDropMacroStatement.
			if (typedVisitor != null) return typedVisitor.VisitDropMacroStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a CREATE VIEW statement. It exposes the view's name, its query and several clause
	/// sub-nodes, and each clause accessor returns null when that clause has no child in this
	/// match.
	/// </summary>
	public class CreateViewStatementContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_CREATE() { return GetToken(HiveParser.KW_CREATE, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_VIEW() { return GetToken(HiveParser.KW_VIEW, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_AS() { return GetToken(HiveParser.KW_AS, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public SelectStatementWithCTEContext selectStatementWithCTE() {
			return GetRuleContext<SelectStatementWithCTEContext>(0);
		}
/// <summary>
/// orReplace and ifNotExists are separate sub-rule nodes, so a consumer tells them apart by null
/// checks rather than by looking at keyword tokens.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public OrReplaceContext orReplace() {
			return GetRuleContext<OrReplaceContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public IfNotExistsContext ifNotExists() {
			return GetRuleContext<IfNotExistsContext>(0);
		}
/// <summary>
/// Only index 0 is reachable for each parenthesis. The column data itself is read from
/// columnNameCommentList, not from these tokens.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ColumnNameCommentListContext columnNameCommentList() {
			return GetRuleContext<ColumnNameCommentListContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public TableCommentContext tableComment() {
			return GetRuleContext<TableCommentContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ViewPartitionContext viewPartition() {
			return GetRuleContext<ViewPartitionContext>(0);
		}
/// <summary>
/// Because index 0 is fixed, a caller sees at most one properties node through this accessor.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public TablePropertiesPrefixedContext tablePropertiesPrefixed() {
			return GetRuleContext<TablePropertiesPrefixedContext>(0);
		}
		/// <summary>
		/// Created by the parser as it enters the rule, and children are added as tokens and
		/// sub-rules match. Accessors called right after construction therefore find nothing and
		/// return null.
		/// </summary>
		public CreateViewStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_createViewStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterCreateViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitCreateViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCreateViewStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for CREATE MATERIALIZED VIEW. Unlike CreateViewStatementContext, it has no orReplace or
	/// column-list accessor, and it adds rewriteDisabled plus row-format, file-format and location
	/// sub-nodes.
	/// </summary>
	public class CreateMaterializedViewStatementContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_CREATE() { return GetToken(HiveParser.KW_CREATE, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_MATERIALIZED() { return GetToken(HiveParser.KW_MATERIALIZED, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_VIEW() { return GetToken(HiveParser.KW_VIEW, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_AS() { return GetToken(HiveParser.KW_AS, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public SelectStatementWithCTEContext selectStatementWithCTE() {
			return GetRuleContext<SelectStatementWithCTEContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public IfNotExistsContext ifNotExists() {
			return GetRuleContext<IfNotExistsContext>(0);
		}
/// <summary>
/// Null when the rewriteDisabled sub-rule did not match, so a consumer must check for null rather
/// than expect an empty node.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public RewriteDisabledContext rewriteDisabled() {
			return GetRuleContext<RewriteDisabledContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public TableCommentContext tableComment() {
			return GetRuleContext<TableCommentContext>(0);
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
		public CreateMaterializedViewStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_createMaterializedViewStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterCreateMaterializedViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitCreateMaterializedViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			// Whatever the typed visitor method returns passes straight back to the caller of
			// Accept, with no conversion in between.
			if (typedVisitor != null) return typedVisitor.VisitCreateMaterializedViewStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for the PARTITIONED ON clause of a view. It reuses ColumnNameListContext, so it carries
	/// only column names, while TablePartitionContext holds ColumnNameTypeConstraintContext
	/// entries.
	/// </summary>
	public class ViewPartitionContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_PARTITIONED() { return GetToken(HiveParser.KW_PARTITIONED, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_ON() { return GetToken(HiveParser.KW_ON, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ColumnNameListContext columnNameList() {
			return GetRuleContext<ColumnNameListContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public ViewPartitionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_viewPartition; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterViewPartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitViewPartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitViewPartition(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for DROP VIEW. Its target is a ViewNameContext sub-rule, whereas
	/// DropMacroStatementContext holds its name as a bare Identifier token.
	/// </summary>
	public class DropViewStatementContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_DROP() { return GetToken(HiveParser.KW_DROP, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_VIEW() { return GetToken(HiveParser.KW_VIEW, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ViewNameContext viewName() {
			return GetRuleContext<ViewNameContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public IfExistsContext ifExists() {
			return GetRuleContext<IfExistsContext>(0);
		}
		public DropViewStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dropViewStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterDropViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitDropViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDropViewStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Has the same accessors as DropViewStatementContext plus KW_MATERIALIZED, and it dispatches
	/// to its own listener and visitor methods, so code that handles both kinds of drop must
	/// implement both callbacks.
	/// </summary>
	public class DropMaterializedViewStatementContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_DROP() { return GetToken(HiveParser.KW_DROP, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_MATERIALIZED() { return GetToken(HiveParser.KW_MATERIALIZED, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_VIEW() { return GetToken(HiveParser.KW_VIEW, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ViewNameContext viewName() {
			return GetRuleContext<ViewNameContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public IfExistsContext ifExists() {
			return GetRuleContext<IfExistsContext>(0);
		}
		public DropMaterializedViewStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dropMaterializedViewStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterDropMaterializedViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitDropMaterializedViewStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDropMaterializedViewStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Offers a function identifier and a string literal as two children to look up; the accessor
	/// whose child is missing returns null, so a caller checks both.
	/// </summary>
	public class ShowFunctionIdentifierContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public FunctionIdentifierContext functionIdentifier() {
			return GetRuleContext<FunctionIdentifierContext>(0);
		}
/// <summary>
/// The token's text is read with GetText() on the returned node, which must first be checked for
/// null.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		public ShowFunctionIdentifierContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_showFunctionIdentifier; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterShowFunctionIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitShowFunctionIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShowFunctionIdentifier(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Same shape as ShowFunctionIdentifierContext but holding an IdentifierContext in place of a
	/// FunctionIdentifierContext, with its own listener and visitor methods.
	/// </summary>
	public class ShowStmtIdentifierContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		public ShowStmtIdentifierContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_showStmtIdentifier; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterShowStmtIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitShowStmtIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShowStmtIdentifier(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a COMMENT clause made of the keyword and one string literal. Both
	/// CreateViewStatementContext and CreateMaterializedViewStatementContext reach it through
	/// tableComment().
	/// </summary>
	public class TableCommentContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_COMMENT() { return GetToken(HiveParser.KW_COMMENT, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		public TableCommentContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tableComment; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableComment(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableComment(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableComment(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a PARTITIONED BY clause with typed columns. The entries and their separators are
	/// exposed as two separate child lists: rule nodes and COMMA tokens.
	/// </summary>
	public class TablePartitionContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_PARTITIONED() { return GetToken(HiveParser.KW_PARTITIONED, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_BY() { return GetToken(HiveParser.KW_BY, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
/// <summary>
/// Returns every ColumnNameTypeConstraintContext child in match order, as an empty array rather
/// than null when there is none.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ColumnNameTypeConstraintContext[] columnNameTypeConstraint() {
			return GetRuleContexts<ColumnNameTypeConstraintContext>();
		}
/// <summary>
/// Index i counts only children of this type, so columnNameTypeConstraint(1) is the second entry
/// even with tokens between entries; an index past the end returns null instead of throwing.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ColumnNameTypeConstraintContext columnNameTypeConstraint(int i) {
			return GetRuleContext<ColumnNameTypeConstraintContext>(i);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
/// <summary>
/// If three entries are separated by commas, COMMA() has length 2 and columnNameTypeConstraint()
/// has length 3, so code that pairs separators with entries must not assume equal lengths.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public TablePartitionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tablePartition; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTablePartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTablePartition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTablePartition(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a bucketing clause holding a column list, a bucket Number and a sort part. Keywords
	/// and parentheses that can occur more than once get both array and indexed accessors.
	/// </summary>
	public class TableBucketsContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_CLUSTERED() { return GetToken(HiveParser.KW_CLUSTERED, 0); }
/// <summary>
/// BY tokens are counted in order of appearance. For CLUSTERED BY (a) SORTED BY (b) INTO 4 BUCKETS,
/// KW_BY(0) follows CLUSTERED, KW_BY(1) follows SORTED, LPAREN(1) opens (b) and Number() holds 4.
/// Without a SORTED part, KW_BY(1) returns null.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode[] KW_BY() { return GetTokens(HiveParser.KW_BY); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_BY(int i) {
			return GetToken(HiveParser.KW_BY, i);
		}
/// <summary>
/// LPAREN and RPAREN are indexed independently of each other, and the indexed form returns null
/// past the last match.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode[] LPAREN() { return GetTokens(HiveParser.LPAREN); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode LPAREN(int i) {
			return GetToken(HiveParser.LPAREN, i);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ColumnNameListContext columnNameList() {
			return GetRuleContext<ColumnNameListContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode[] RPAREN() { return GetTokens(HiveParser.RPAREN); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode RPAREN(int i) {
			return GetToken(HiveParser.RPAREN, i);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_INTO() { return GetToken(HiveParser.KW_INTO, 0); }
/// <summary>
/// Returns the token, not a value: the caller must parse its text, and nothing here checks that the
/// number is positive or fits in an int.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode Number() { return GetToken(HiveParser.Number, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_BUCKETS() { return GetToken(HiveParser.KW_BUCKETS, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_SORTED() { return GetToken(HiveParser.KW_SORTED, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ColumnNameOrderListContext columnNameOrderList() {
			return GetRuleContext<ColumnNameOrderListContext>(0);
		}
		public TableBucketsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tableBuckets; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableBuckets(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableBuckets(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableBuckets(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a SKEWED BY clause. It holds one column list, one skewedValueElement and a
	/// storedAsDirs sub-node, with parentheses exposed as arrays because more than one pair can
	/// appear.
	/// </summary>
	public class TableSkewedContext : ParserRuleContext {
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_SKEWED() { return GetToken(HiveParser.KW_SKEWED, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_BY() { return GetToken(HiveParser.KW_BY, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode[] LPAREN() { return GetTokens(HiveParser.LPAREN); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode LPAREN(int i) {
			return GetToken(HiveParser.LPAREN, i);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ColumnNameListContext columnNameList() {
			return GetRuleContext<ColumnNameListContext>(0);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode[] RPAREN() { return GetTokens(HiveParser.RPAREN); }
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode RPAREN(int i) {
			return GetToken(HiveParser.RPAREN, i);
		}
[System.Diagnostics.DebuggerNonUserCode]
public ITerminalNode KW_ON() { return GetToken(HiveParser.KW_ON, 0); }
[System.Diagnostics.DebuggerNonUserCode]
public SkewedValueElementContext skewedValueElement() {
			return GetRuleContext<SkewedValueElementContext>(0);
		}
/// <summary>
/// Null when no StoredAsDirsContext child exists in this match, so callers test it before reading
/// it.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public StoredAsDirsContext storedAsDirs() {
			return GetRuleContext<StoredAsDirsContext>(0);
		}
		public TableSkewedContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tableSkewed; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableSkewed(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableSkewed(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
		{
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			// Visitors without the typed interface still walk the skew clause's column list and
			// values through VisitChildren.
			if (typedVisitor != null) return typedVisitor.VisitTableSkewed(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class RowFormatContext : ParserRuleContext {
/// <summary>
/// Returns the first RowFormatSerdeContext child of this row-format node, or null when the match
/// has no such child, so callers test it before going into it.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
public RowFormatSerdeContext rowFormatSerde() {
			return GetRuleContext<RowFormatSerdeContext>(0);
		}
	}
    }
}
