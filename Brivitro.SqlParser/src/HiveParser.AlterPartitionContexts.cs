/*
 * Defines the parse-tree node classes that a Hive SQL parser builds for the clauses following
 * ALTER-style statements, with one nested context class per grammar rule. Each node exposes typed
 * accessors that search only its own direct children for a token type or a sub-rule context, and
 * return null or an empty array when nothing matched. Tree walkers reach grammar-specific code in
 * two ways: EnterRule and ExitRule forward to IHiveParserListener callbacks, and Accept forwards
 * to IHiveParserVisitor methods or falls back to visiting children. RuleIndex ties each class to
 * its slot in the parser's rule tables, so those numbers must stay in step with the parser that
 * creates these nodes.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class AlterStatementSuffixUpdateStatsColContext : ParserRuleContext {
		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this member, so stepping through a
		/// visitor does not stop inside the dispatch plumbing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			// The as-cast yields null instead of throwing when the visitor is some other
			// IParseTreeVisitor, which lets generic visitors walk this tree without knowing the
			// Hive interfaces.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			// A Hive-aware visitor receives this node and decides for itself whether to descend;
			// any other visitor gets VisitChildren, which visits each child in order and combines
			// the results by that visitor's own aggregation rules.
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixUpdateStatsCol(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixUpdateStatsContext : ParserRuleContext {

			/// <summary>
			/// Every token accessor follows one pattern: GetToken(type, 0) scans the direct
			/// children for the first terminal with that token type and returns null if there is
			/// none. The number must equal the type the lexer assigns to the keyword, so a changed
			/// token vocabulary makes these accessors quietly return null.
			/// </summary>
			[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_UPDATE() { return GetToken(224, 0); }
		/// <summary>
		/// Only direct children are searched, so a matching token buried inside the tableProperties
		/// subtree would not be returned here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_STATISTICS() { return GetToken(219, 0); }
		/// <summary>
		/// Several classes in this file share the KW_SET token type; each instance searches only
		/// its own children, so one clause's keyword is never reported by a sibling clause.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TablePropertiesContext tableProperties() {
			// Index 0 picks the first child of type TablePropertiesContext; the result is null
			// when no such child was attached, for example when error recovery ended the rule
			// early, so callers must check it.
			return GetRuleContext<TablePropertiesContext>(0);
		}

		/// <summary>
		/// parent links the node into the tree. invokingState records the ATN state from which this
		/// rule was called, and the runtime uses it for error reporting and for rebuilding the rule
		/// invocation stack.
		/// </summary>
		public AlterStatementSuffixUpdateStatsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RuleIndex is this rule's position in the parser's rule table; the runtime uses it, for
		/// example, to look up the rule name when printing a tree with ToStringTree.
		/// </summary>
		public override int RuleIndex { get { return 52; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			// ParseTreeWalker calls EnterRule before it walks this node's children and ExitRule
			// after them, so a listener sees Enter for this node, then every descendant, then
			// Exit.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			// A listener that does not implement IHiveParserListener is skipped silently and
			// nothing is thrown, so generic listeners can share one walk.
			if (typedListener != null) typedListener.EnterAlterStatementSuffixUpdateStats(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixUpdateStats(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixUpdateStats(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementChangeColPositionContext : ParserRuleContext {

		    /// <summary>
		    /// Public token slot that is null until other code assigns it; nothing in this class
		    /// reads or writes it, and the child accessors below do not depend on it.
		    /// </summary>
		    public IToken first;
		/// <summary>
		/// KW_FIRST and KW_AFTER each return null unless their keyword is a direct child, so
		/// testing which one is non-null tells a consumer which position form was written.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FIRST() { return GetToken(70, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AFTER() { return GetToken(71, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			// Returns null when the node has no IdentifierContext child, so code that reads the
			// referenced column name must check for null first.
			return GetRuleContext<IdentifierContext>(0);
		}

		public AlterStatementChangeColPositionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule indexes in this file run 52 through 66 in declaration order, one per context class.
		/// </summary>
		public override int RuleIndex { get { return 53; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementChangeColPosition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementChangeColPosition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementChangeColPosition(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixAddPartitionsContext : ParserRuleContext {
		/// <summary>
		/// Null unless the ADD keyword is a direct child of this node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ADD() { return GetToken(134, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IfNotExistsContext ifNotExists() {
			// Null when the optional existence check was not written, so a null result means the
			// clause is absent, not that the parse failed.
			return GetRuleContext<IfNotExistsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterStatementSuffixAddPartitionsElementContext[] alterStatementSuffixAddPartitionsElement() {
			// The array form returns every element child in source order and an empty array rather
			// than null when there are none; a node with two element children gives length 2, with
			// the earlier one at index 0.
			return GetRuleContexts<AlterStatementSuffixAddPartitionsElementContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterStatementSuffixAddPartitionsElementContext alterStatementSuffixAddPartitionsElement(int i) {
			// The index counts only children of this type, not all children. An out-of-range or
			// negative index returns null instead of throwing, so with two elements
			// alterStatementSuffixAddPartitionsElement(2) is null.
			return GetRuleContext<AlterStatementSuffixAddPartitionsElementContext>(i);
		}

		public AlterStatementSuffixAddPartitionsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 54; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixAddPartitions(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixAddPartitions(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixAddPartitions(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixAddPartitionsElementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec() {
			// Each element carries at most one partition spec; both accessors here use index 0, so
			// any later child of the same type would be ignored.
			return GetRuleContext<PartitionSpecContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionLocationContext partitionLocation() {
			// Null when the element has no location child; callers should then treat the partition
			// as having no explicit location rather than reading the string.
			return GetRuleContext<PartitionLocationContext>(0);
		}

		public AlterStatementSuffixAddPartitionsElementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 55; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixAddPartitionsElement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixAddPartitionsElement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixAddPartitionsElement(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixTouchContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TOUCH() { return GetToken(215, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext[] partitionSpec() {
			// An empty array means no partition spec followed the keyword, which lets a consumer
			// tell a whole-table touch apart from a touch of specific partitions.
			return GetRuleContexts<PartitionSpecContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec(int i) {
			// partitionSpec(1) returns the second spec child counted among specs only, or null
			// when fewer than two exist.
			return GetRuleContext<PartitionSpecContext>(i);
		}

		public AlterStatementSuffixTouchContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 56; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixTouch(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixTouch(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixTouch(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixArchiveContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ARCHIVE() { return GetToken(216, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext[] partitionSpec() {
			// Returns all partition specs in order, or an empty array when none were parsed; the
			// archive and unarchive classes use the same accessor shape.
			return GetRuleContexts<PartitionSpecContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec(int i) {
			// Same counting rule as the array form: only PartitionSpecContext children are counted
			// when resolving i.
			return GetRuleContext<PartitionSpecContext>(i);
		}

		public AlterStatementSuffixArchiveContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 57; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixArchive(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixArchive(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixArchive(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixUnArchiveContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_UNARCHIVE() { return GetToken(217, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext[] partitionSpec() {
			// Matches the archive accessor, so code handling both statements can share logic that
			// iterates this array.
			return GetRuleContexts<PartitionSpecContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec(int i) {
			// Returns null for any index at or beyond the number of parsed specs.
			return GetRuleContext<PartitionSpecContext>(i);
		}

		public AlterStatementSuffixUnArchiveContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 58; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixUnArchive(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixUnArchive(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixUnArchive(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PartitionLocationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOCATION() { return GetToken(127, 0); }
		/// <summary>
		/// GetText on this terminal returns the literal exactly as the lexer produced it, so any
		/// removal of quotes or unescaping is up to the caller.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(362, 0); }

		public PartitionLocationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 59; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPartitionLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPartitionLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPartitionLocation(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixDropPartitionsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DROP() { return GetToken(73, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public DropPartitionSpecContext[] dropPartitionSpec() {
			// Specs come back in source order, and an empty array means none were attached.
			return GetRuleContexts<DropPartitionSpecContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public DropPartitionSpecContext dropPartitionSpec(int i) {
			return GetRuleContext<DropPartitionSpecContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IfExistsContext ifExists() {
			return GetRuleContext<IfExistsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(334); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			// The index counts commas only, so with two commas COMMA(1) is the second comma and
			// COMMA(2) is null.
			return GetToken(334, i);
		}
		/// <summary>
		/// A null result means the keyword is absent; consumers usually read presence, not the
		/// token's text.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PURGE() { return GetToken(200, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ReplicationClauseContext replicationClause() {
			// Null when no replication clause child exists; it is optional relative to the spec
			// list, so check before walking into it.
			return GetRuleContext<ReplicationClauseContext>(0);
		}

		public AlterStatementSuffixDropPartitionsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 60; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixDropPartitions(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixDropPartitions(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixDropPartitions(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixPropertiesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TBLPROPERTIES() { return GetToken(157, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TablePropertiesContext tableProperties() {
			// With UNSET the property list may hold keys only; this class does not separate keys
			// from values, so that shape is read from the TablePropertiesContext child.
			return GetRuleContext<TablePropertiesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_UNSET() { return GetToken(156, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IfExistsContext ifExists() {
			// Null when no existence guard was written; it is found through the same child search
			// whichever keyword is present.
			return GetRuleContext<IfExistsContext>(0);
		}

		public AlterStatementSuffixPropertiesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 61; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixProperties(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterViewSuffixPropertiesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TBLPROPERTIES() { return GetToken(157, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TablePropertiesContext tableProperties() {
			return GetRuleContext<TablePropertiesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_UNSET() { return GetToken(156, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IfExistsContext ifExists() {
			return GetRuleContext<IfExistsContext>(0);
		}

		public AlterViewSuffixPropertiesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// 62 differs from the table variant's 61, so rule names printed for the two forms stay
		/// distinct even though their children match.
		/// </summary>
		public override int RuleIndex { get { return 62; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterViewSuffixProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterViewSuffixProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterViewSuffixProperties(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterMaterializedViewSuffixRewriteContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public RewriteEnabledContext rewriteEnabled() {
			// Exactly one of rewriteEnabled() and rewriteDisabled() is expected to be non-null on
			// a well-formed node; both return null when the child is missing, so a consumer must
			// test each.
			return GetRuleContext<RewriteEnabledContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public RewriteDisabledContext rewriteDisabled() {
			return GetRuleContext<RewriteDisabledContext>(0);
		}

		public AlterMaterializedViewSuffixRewriteContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 63; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterMaterializedViewSuffixRewrite(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterMaterializedViewSuffixRewrite(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterMaterializedViewSuffixRewrite(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterMaterializedViewSuffixRebuildContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REBUILD() { return GetToken(42, 0); }

		public AlterMaterializedViewSuffixRebuildContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 64; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterMaterializedViewSuffixRebuild(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterMaterializedViewSuffixRebuild(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterMaterializedViewSuffixRebuild(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixSerdePropertiesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERDE() { return GetToken(148, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(362, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_WITH() { return GetToken(149, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERDEPROPERTIES() { return GetToken(151, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TablePropertiesContext tableProperties() {
			return GetRuleContext<TablePropertiesContext>(0);
		}

		public AlterStatementSuffixSerdePropertiesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 65; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixSerdeProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixSerdeProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixSerdeProperties(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterIndexStatementSuffixContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			// Returns the first identifier child only, or null when none exists; the table name is
			// a separate TableNameContext child, so it never shows up here.
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ON() { return GetToken(34, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		/// <summary>
		/// A null result means REBUILD was not written, and a non-null one confirms the rebuild
		/// form.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REBUILD() { return GetToken(42, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec() {
			// Returns the first partition spec or null; unlike the archive classes, this node has
			// only a single-spec accessor, so any further spec children are reachable only through
			// the generic child list.
			return GetRuleContext<PartitionSpecContext>(0);
		}

		public AlterIndexStatementSuffixContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// 66 is the last index in this file; it must keep matching this class's slot in the
		/// parser's rule tables for rule names to resolve correctly.
		/// </summary>
		public override int RuleIndex { get { return 66; } }
	}
}
