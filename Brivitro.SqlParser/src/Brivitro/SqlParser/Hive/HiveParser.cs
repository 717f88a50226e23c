/*
 * Defines the parse-tree node types for a group of Hive statement forms: explain options, the
 * statements allowed after them, and the load, export, import and replication statements with
 * their configuration lists. Each node class exposes accessors that search only its own direct
 * children, either for a terminal of a given token type or for a child node of a given class. An
 * accessor returns null, or an empty array, when nothing matches, so a consumer tells which
 * optional word or which alternative was matched by testing results for null. Each class also
 * reports its rule index and routes listener enter/exit calls and visitor Accept calls to the
 * Hive-specific callback for that node. When the listener or visitor is not Hive-specific, the
 * listener call does nothing and the visitor call falls back to generic child visiting. The
 * accessors only read the child list that parsing already built, so they can be called in any
 * order and any number of times.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Tree;

#pragma warning disable 219
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 419
#pragma warning disable 28
#pragma warning disable 1591

namespace Brivitro.SqlParser.Hive {
public partial class HiveParser : Parser {
	public partial class ExplainOptionContext : ParserRuleContext {
		/// <summary>
		/// The debugger attribute makes the debugger step over this one-line lookup. GetToken with
		/// index 0 returns the first direct child terminal of the KW_FORMATTED type, or null. A
		/// non-null result is how a consumer learns that this word appeared under this node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FORMATTED() { return GetToken(HiveParser.KW_FORMATTED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DEPENDENCY() { return GetToken(HiveParser.KW_DEPENDENCY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOGICAL() { return GetToken(HiveParser.KW_LOGICAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AUTHORIZATION() { return GetToken(HiveParser.KW_AUTHORIZATION, 0); }
		/// <summary>
		/// Like the other keyword accessors here, this reads only index 0. A second occurrence of
		/// the same word would be reachable only through the base GetToken with index 1.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ANALYZE() { return GetToken(HiveParser.KW_ANALYZE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REOPTIMIZATION() { return GetToken(HiveParser.KW_REOPTIMIZATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_VECTORIZATION() { return GetToken(HiveParser.KW_VECTORIZATION, 0); }
		/// <summary>
		/// Returns the first direct child that is a VectorizationOnlyContext, or null. A grandchild
		/// of that class is not found, because GetRuleContext does not descend.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public VectorizationOnlyContext vectorizationOnly() {
			return GetRuleContext<VectorizationOnlyContext>(0);
		}
		/// <summary>
		/// Works like vectorizationOnly but for the detail node. A consumer usually tests both
		/// accessors to learn which of the two sub-forms, if either, follows the vectorization
		/// keyword.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public VectorizatonDetailContext vectorizatonDetail() {
			return GetRuleContext<VectorizatonDetailContext>(0);
		}
		/// <summary>
		/// The base constructor stores the parent link and the parser state number from which this
		/// rule was entered. The node starts with no children, and the parser appends them in
		/// source order as it matches tokens and sub-rules.
		/// </summary>
		public ExplainOptionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Returns the constant for this rule. Tree-printing helpers use it as an index into the
		/// parser's rule-name table, so the value must match that table's entry for this rule.
		/// </summary>
		public override int RuleIndex { get { return RULE_explainOption; } }
		/// <summary>
		/// A tree walker calls this before walking the children. The 'as' cast yields null for a
		/// listener that does not implement IHiveParserListener, so such a listener gets no
		/// callback here instead of an exception.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExplainOption(this);
		}
		/// <summary>
		/// A tree walker calls this after every child has been walked, so an exit callback can rely
		/// on work its listener already did for the children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExplainOption(this);
		}
		/// <summary>
		/// Double dispatch: a Hive visitor gets its VisitExplainOption method called with this
		/// node, and that method decides whether to descend. A generic visitor goes through
		/// VisitChildren, which visits each child and combines the results with the visitor's own
		/// aggregation rules.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExplainOption(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node with a single keyword accessor. Its only content a caller can query directly is whether
	/// the ONLY keyword is among its children.
	/// </summary>
	public class VectorizationOnlyContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ONLY() { return GetToken(HiveParser.KW_ONLY, 0); }
		public VectorizationOnlyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Identifies this node as the vectorizationOnly rule. Code that switches on RuleIndex,
		/// rather than on the context class, depends on this value.
		/// </summary>
		public override int RuleIndex { get { return RULE_vectorizationOnly; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterVectorizationOnly(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitVectorizationOnly(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitVectorizationOnly(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node offering four keyword tests. Each returns the first matching direct child terminal or
	/// null, so a caller checks them one by one to see which detail word was written.
	/// </summary>
	public class VectorizatonDetailContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SUMMARY() { return GetToken(HiveParser.KW_SUMMARY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OPERATOR() { return GetToken(HiveParser.KW_OPERATOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_EXPRESSION() { return GetToken(HiveParser.KW_EXPRESSION, 0); }
		/// <summary>
		/// Non-null only when a DETAIL keyword terminal is a direct child of this node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DETAIL() { return GetToken(HiveParser.KW_DETAIL, 0); }
		public VectorizatonDetailContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_vectorizatonDetail; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterVectorizatonDetail(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitVectorizatonDetail(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitVectorizatonDetail(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node whose twelve accessors each look for one kind of statement child. Example: if the only
	/// child is a LoadStatementContext, loadStatement() returns it and the other eleven return
	/// null, so the consumer's first non-null test picks the branch.
	/// </summary>
	public class ExecStatementContext : ParserRuleContext {
		/// <summary>
		/// Returns the first direct child of this class, or null; the same lookup applies to each
		/// statement accessor below.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public QueryStatementExpressionContext queryStatementExpression() {
			return GetRuleContext<QueryStatementExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public LoadStatementContext loadStatement() {
			return GetRuleContext<LoadStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExportStatementContext exportStatement() {
			return GetRuleContext<ExportStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ImportStatementContext importStatement() {
			return GetRuleContext<ImportStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplDumpStatementContext replDumpStatement() {
			return GetRuleContext<ReplDumpStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplLoadStatementContext replLoadStatement() {
			return GetRuleContext<ReplLoadStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplStatusStatementContext replStatusStatement() {
			return GetRuleContext<ReplStatusStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public DdlStatementContext ddlStatement() {
			return GetRuleContext<DdlStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public DeleteStatementContext deleteStatement() {
			return GetRuleContext<DeleteStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public UpdateStatementContext updateStatement() {
			return GetRuleContext<UpdateStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SqlTransactionStatementContext sqlTransactionStatement() {
			return GetRuleContext<SqlTransactionStatementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public MergeStatementContext mergeStatement() {
			return GetRuleContext<MergeStatementContext>(0);
		}
		public ExecStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Reports the execStatement rule, which lets rule-index based dispatch tell this node
		/// apart from the statement nodes it holds.
		/// </summary>
		public override int RuleIndex { get { return RULE_execStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExecStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExecStatement(this);
		}
		/// <summary>
		/// For a Hive visitor, VisitExecStatement receives this wrapper node first. It then has to
		/// call Visit on the chosen child, or call VisitChildren, before the nested statement is
		/// reached.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExecStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a load statement. Its accessors expose the keywords, the path string, the target
	/// table or partition and an optional input format clause, each looked up among direct
	/// children.
	/// </summary>
	public class LoadStatementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOAD() { return GetToken(HiveParser.KW_LOAD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DATA() { return GetToken(HiveParser.KW_DATA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INPATH() { return GetToken(HiveParser.KW_INPATH, 0); }
		/// <summary>
		/// Returns the first StringLiteral terminal that is a direct child. Its text comes from the
		/// token as the lexer produced it, through GetText() or Symbol.Text.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INTO() { return GetToken(HiveParser.KW_INTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableOrPartitionContext tableOrPartition() {
			return GetRuleContext<TableOrPartitionContext>(0);
		}
		/// <summary>
		/// Null when LOCAL was not matched under this node; a caller reads a non-null result as the
		/// LOCAL flag being set.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOCAL() { return GetToken(HiveParser.KW_LOCAL, 0); }
		/// <summary>
		/// Same presence test for OVERWRITE, independent of the LOCAL check above.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OVERWRITE() { return GetToken(HiveParser.KW_OVERWRITE, 0); }
		/// <summary>
		/// Returns null when no input format child was parsed, so callers must test it before
		/// reading the nested node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public InputFileFormatContext inputFileFormat() {
			return GetRuleContext<InputFileFormatContext>(0);
		}
		public LoadStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_loadStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterLoadStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitLoadStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitLoadStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a replication clause. It holds a parenthesised string literal and a possible
	/// METADATA keyword, both found among its own children.
	/// </summary>
	public class ReplicationClauseContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FOR() { return GetToken(HiveParser.KW_FOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REPLICATION() { return GetToken(HiveParser.KW_REPLICATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		/// <summary>
		/// Null unless METADATA is a direct child of this clause node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_METADATA() { return GetToken(HiveParser.KW_METADATA, 0); }
		public ReplicationClauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_replicationClause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterReplicationClause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitReplicationClause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReplicationClause(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for an export statement. The optional replication clause is a nested node:
	/// ExportStatementContext.StringLiteral() finds only the export path written directly under
	/// this node, while the clause's string must be read through
	/// replicationClause().StringLiteral().
	/// </summary>
	public class ExportStatementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_EXPORT() { return GetToken(HiveParser.KW_EXPORT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableOrPartitionContext tableOrPartition() {
			return GetRuleContext<TableOrPartitionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TO() { return GetToken(HiveParser.KW_TO, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		/// <summary>
		/// Returns the nested clause node or null. Its keywords and string are reached through that
		/// node's own accessors, not this one's.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplicationClauseContext replicationClause() {
			return GetRuleContext<ReplicationClauseContext>(0);
		}
		public ExportStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_exportStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExportStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExportStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExportStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for an import statement. It offers keyword tests, a table-or-partition child, a path
	/// string and an optional table location child.
	/// </summary>
	public class ImportStatementContext : ParserRuleContext {
		/// <summary>
		/// A public token field, unlike the accessors, which search the child list on each call. It
		/// is null until something assigns it, and nothing in this class does.
		/// </summary>
		public IToken path;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_IMPORT() { return GetToken(HiveParser.KW_IMPORT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FROM() { return GetToken(HiveParser.KW_FROM, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableOrPartitionContext tableOrPartition() {
			return GetRuleContext<TableOrPartitionContext>(0);
		}
		/// <summary>
		/// Finds only a StringLiteral that is a direct child of this node. A string inside the
		/// tableLocation child belongs to that child and is not returned here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableLocationContext tableLocation() {
			return GetRuleContext<TableLocationContext>(0);
		}
		/// <summary>
		/// Non-null only when EXTERNAL is a direct child; callers use it as a flag.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_EXTERNAL() { return GetToken(HiveParser.KW_EXTERNAL, 0); }
		public ImportStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_importStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterImportStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitImportStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitImportStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a replication dump statement. It uses paired array and indexed accessors for the
	/// parts that can repeat: identifiers and numbers.
	/// </summary>
	public class ReplDumpStatementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REPL() { return GetToken(HiveParser.KW_REPL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DUMP() { return GetToken(HiveParser.KW_DUMP, 0); }
		/// <summary>
		/// Returns every IdentifierContext child in source order, or an empty array when there are
		/// none. Example: children identifier, DOT, identifier give a two-element array and a
		/// non-null DOT().
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext[] identifier() {
			return GetRuleContexts<IdentifierContext>();
		}
		/// <summary>
		/// Returns the i-th identifier child counting from 0, or null when i is past the last one;
		/// with two identifiers, identifier(1) is the second and identifier(2) is null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier(int i) {
			return GetRuleContext<IdentifierContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(HiveParser.DOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FROM() { return GetToken(HiveParser.KW_FROM, 0); }
		/// <summary>
		/// All Number terminals among the direct children, in source order, or an empty result when
		/// there are none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] Number() { return GetTokens(HiveParser.Number); }
		/// <summary>
		/// Index counts only Number tokens, not other children: with two numbers, Number(1) is the
		/// second and Number(2) is null. To pair a number with the keyword before it, compare
		/// Symbol.TokenIndex values with those of KW_TO() or KW_LIMIT().
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode Number(int i) {
			return GetToken(HiveParser.Number, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_WITH() { return GetToken(HiveParser.KW_WITH, 0); }
		/// <summary>
		/// Returns the nested configuration node or null. The key/value pairs live two levels down,
		/// under its replConfigsList() child.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplConfigsContext replConfigs() {
			return GetRuleContext<ReplConfigsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TO() { return GetToken(HiveParser.KW_TO, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LIMIT() { return GetToken(HiveParser.KW_LIMIT, 0); }
		public ReplDumpStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_replDumpStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterReplDumpStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitReplDumpStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReplDumpStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a replication load statement. It exposes identifiers, an optional dot, the source
	/// string and optional configuration, each looked up among direct children.
	/// </summary>
	public class ReplLoadStatementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REPL() { return GetToken(HiveParser.KW_REPL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOAD() { return GetToken(HiveParser.KW_LOAD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FROM() { return GetToken(HiveParser.KW_FROM, 0); }
		/// <summary>
		/// First direct StringLiteral child, or null when this node has none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		/// <summary>
		/// All identifier children in order. Whether a DOT() terminal is present tells whether the
		/// written name had two dotted parts.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext[] identifier() {
			return GetRuleContexts<IdentifierContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier(int i) {
			return GetRuleContext<IdentifierContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_WITH() { return GetToken(HiveParser.KW_WITH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplConfigsContext replConfigs() {
			return GetRuleContext<ReplConfigsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(HiveParser.DOT, 0); }
		public ReplLoadStatementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_replLoadStatement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterReplLoadStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitReplLoadStatement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReplLoadStatement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node wrapping the configuration list in parentheses. The list itself is the replConfigsList
	/// child, not a direct set of properties, so callers must go through that accessor.
	/// </summary>
	public class ReplConfigsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplConfigsListContext replConfigsList() {
			return GetRuleContext<ReplConfigsListContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public ReplConfigsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_replConfigs; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterReplConfigs(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitReplConfigs(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReplConfigs(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node holding the comma-separated properties. Properties and commas are separate direct
	/// children, read through their own accessors.
	/// </summary>
	public class ReplConfigsListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public KeyValuePropertyContext[] keyValueProperty() {
			return GetRuleContexts<KeyValuePropertyContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public KeyValuePropertyContext keyValueProperty(int i) {
			return GetRuleContext<KeyValuePropertyContext>(i);
		}
		/// <summary>
		/// The separators as terminals, in order. Their count is not used by the property
		/// accessors, which count only property children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public ReplConfigsListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_replConfigsList; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterReplConfigsList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitReplConfigsList(this);
		}
		/// <summary>
		/// A Hive visitor's VisitReplConfigsList receives the whole list at once. A generic visitor
		/// visits properties and commas alike through VisitChildren.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReplConfigsList(this);
			else return visitor.VisitChildren(this);
		}
	}
}
} // namespace Brivitro.SqlParser.Hive
