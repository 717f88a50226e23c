/*
 * Defines the parse-tree node types for HiveParser rules 160 through 174: table row-null format,
 * table file format, table location, several column lists and column names, and the enable,
 * validate and enforced specifications. Each node is a ParserRuleContext built from a parent
 * context and an invoking state. Its accessors look up direct children either by integer token
 * type or by child context type, and return null when that child is absent. Walks reach a node in
 * two ways: a ParseTreeWalker calls EnterRule and ExitRule, which forward to IHiveParserListener
 * callbacks, and Accept forwards to the matching IHiveParserVisitor method or falls back to
 * visiting the children. The token numbers and rule indexes must agree with the lexer's and
 * parser's own numbering, because every lookup matches on them.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class TableRowNullFormatContext : ParserRuleContext {
		/// <summary>
		/// All accessors here share one lookup rule. GetToken(type, 0) scans this node's direct
		/// children and returns the first terminal whose token type equals the number, or null when
		/// there is none. A null therefore means that token was not part of this match, so test for
		/// it before reading the token's text. The DebuggerNonUserCode attribute makes the debugger
		/// step over these members.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DEFINED() { return GetToken(161, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AS() { return GetToken(22, 0); }
		/// <summary>
		/// Only the first child of token type 362 is reachable here, because this rule has no
		/// indexed overload; any later literal of that type could be read only through the raw
		/// Children list.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(362, 0); }
		/// <summary>
		/// The base class stores the parent context and the invoking state, which is the ATN state
		/// number this rule was entered from. The runtime follows that parent chain and state
		/// number for error reporting and context-dependent prediction.
		/// </summary>
		public TableRowNullFormatContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RuleIndex tells the runtime which grammar rule this node represents, for example when it
		/// looks up the rule name to print a tree. It must equal this rule's position in the
		/// parser's rule table.
		/// </summary>
		public override int RuleIndex { get { return 160; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The as cast yields null for a listener that does not implement IHiveParserListener.
			// Such a listener passes this node with no callback and no exception, so a mixed or
			// generic listener never breaks the walk.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableRowNullFormat(this);
		}
		/// <summary>
		/// The walker calls ExitRule only after every child has been walked, so
		/// ExitTableRowNullFormat sees the whole subtree. EnterTableRowNullFormat runs before any
		/// child is visited.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableRowNullFormat(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// Accept performs double dispatch. A visitor that implements IHiveParserVisitor for
			// the same TResult gets the rule-specific VisitTableRowNullFormat call. Any other
			// visitor gets its own VisitChildren, so the walk still descends into this node.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			// A visitor built for a different TResult also fails the cast, so it takes the
			// VisitChildren branch even though it implements the Hive visitor interface for
			// another result type.
			if (typedVisitor != null) return typedVisitor.VisitTableRowNullFormat(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for rule 161. It offers accessors for many keywords and for two child rule types, and
	/// each accessor returns null when its part was not matched. Which accessors come back non-null
	/// is how a caller tells apart the forms this node can hold.
	/// </summary>
	public class TableFileFormatContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_STORED() { return GetToken(119, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AS() { return GetToken(22, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INPUTFORMAT() { return GetToken(121, 0); }
		/// <summary>
		/// Returns every child of token type 362 in tree order, or an empty array when there are
		/// none. Use Length to learn how many literals were matched.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] StringLiteral() { return GetTokens(362); }
		/// <summary>
		/// The index counts only string-literal children and ignores the keywords between them.
		/// Example: with children KW_STORED, KW_AS, KW_INPUTFORMAT, literal A, KW_OUTPUTFORMAT,
		/// literal B, StringLiteral(0) is A, StringLiteral(1) is B and StringLiteral(2) returns
		/// null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral(int i) {
			return GetToken(362, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OUTPUTFORMAT() { return GetToken(122, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INPUTDRIVER() { return GetToken(123, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OUTPUTDRIVER() { return GetToken(124, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BY() { return GetToken(18, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_WITH() { return GetToken(149, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERDEPROPERTIES() { return GetToken(151, 0); }
		/// <summary>
		/// GetRuleContext with index 0 returns the first direct child of exactly that context type,
		/// or null. Children of other types do not shift the count.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public TablePropertiesContext tableProperties() {
			return GetRuleContext<TablePropertiesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		public TableFileFormatContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// This index is one above TableRowNullFormatContext's 160, and the indexes in this file
		/// run consecutively up to 174. Changing one without the parser's rule table would mislabel
		/// the nodes.
		/// </summary>
		public override int RuleIndex { get { return 161; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableFileFormat(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableFileFormat(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableFileFormat(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for rule 162, holding one location keyword and one string literal. Either accessor can
	/// return null on a partial match, so code that reads the path must check StringLiteral()
	/// before using its text.
	/// </summary>
	public class TableLocationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOCATION() { return GetToken(127, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(362, 0); }
		public TableLocationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// The parser's rule table must list this rule at position 162.
		/// </summary>
		public override int RuleIndex { get { return 162; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterTableLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitTableLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableLocation(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A list node whose items are ColumnNameTypeContext children with comma terminals between
	/// them. Each indexed accessor counts within its own kind only. Example: for children item0,
	/// COMMA, item1, COMMA, item2, columnNameType(2) is item2, COMMA(1) is the second comma, and
	/// columnNameType(3) returns null instead of throwing.
	/// </summary>
	public class ColumnNameTypeListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameTypeContext[] columnNameType() {
			return GetRuleContexts<ColumnNameTypeContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameTypeContext columnNameType(int i) {
			return GetRuleContext<ColumnNameTypeContext>(i);
		}
		/// <summary>
		/// The commas stay in the tree as terminal children, so their positions and tokens remain
		/// available. Code that only needs the items can ignore them.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(334); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(334, i);
		}
		public ColumnNameTypeListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 163 identifies this list rule to the runtime and the tree printers.
		/// </summary>
		public override int RuleIndex { get { return 163; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The cast again filters out listeners that do not implement IHiveParserListener, so
			// only Hive-aware listeners receive EnterColumnNameTypeList.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameTypeList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameTypeList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameTypeList(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// This list has the same shape as ColumnNameTypeListContext, but its items are
	/// ColumnNameTypeOrConstraintContext nodes. The length of columnNameTypeOrConstraint() gives
	/// the item count.
	/// </summary>
	public class ColumnNameTypeOrConstraintListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameTypeOrConstraintContext[] columnNameTypeOrConstraint() {
			return GetRuleContexts<ColumnNameTypeOrConstraintContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameTypeOrConstraintContext columnNameTypeOrConstraint(int i) {
			return GetRuleContext<ColumnNameTypeOrConstraintContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(334); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(334, i);
		}
		public ColumnNameTypeOrConstraintListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 164; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameTypeOrConstraintList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameTypeOrConstraintList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameTypeOrConstraintList(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Another comma-separated list node, whose items are ColumnNameColonTypeContext children. Its
	/// accessors follow the same rule as the other lists here: typed counting, null past the end,
	/// and an empty array when there are no items.
	/// </summary>
	public class ColumnNameColonTypeListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameColonTypeContext[] columnNameColonType() {
			return GetRuleContexts<ColumnNameColonTypeContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameColonTypeContext columnNameColonType(int i) {
			return GetRuleContext<ColumnNameColonTypeContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(334); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(334, i);
		}
		public ColumnNameColonTypeListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 165 must match this rule's slot in the parser's rule table.
		/// </summary>
		public override int RuleIndex { get { return 165; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameColonTypeList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameColonTypeList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameColonTypeList(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A comma-separated list of ColumnNameContext items. ColumnParenthesesListContext reaches it
	/// through columnNameList(), so a parenthesized list takes two hops: columnNameList(), then
	/// columnName().
	/// </summary>
	public class ColumnNameListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameContext[] columnName() {
			return GetRuleContexts<ColumnNameContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameContext columnName(int i) {
			return GetRuleContext<ColumnNameContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(334); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(334, i);
		}
		public ColumnNameListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 166; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameList(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Wraps a single IdentifierContext. identifier() returns it or null, and all naming detail
	/// lives in that child node.
	/// </summary>
	public class ColumnNameContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		public ColumnNameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 167. The name lists above refer to this rule through their columnName
		/// accessors.
		/// </summary>
		public override int RuleIndex { get { return 167; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnName(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Can hold several identifiers, dots and three kinds of keyword children, and every indexed
	/// accessor counts only its own type. Example: for children identifier a, DOT, identifier b,
	/// DOT, KW_ELEM_TYPE, identifier(1) is b, DOT(1) is the second dot, KW_ELEM_TYPE(0) is the
	/// keyword, and KW_KEY_TYPE() is an empty array.
	/// </summary>
	public class ExtColumnNameContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext[] identifier() {
			return GetRuleContexts<IdentifierContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier(int i) {
			return GetRuleContext<IdentifierContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DOT() { return GetTokens(332); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT(int i) {
			return GetToken(332, i);
		}
		/// <summary>
		/// These typed accessors lose the ordering between kinds. To learn which keyword follows
		/// which dot or identifier, walk the Children list and compare token types.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] KW_ELEM_TYPE() { return GetTokens(160); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ELEM_TYPE(int i) {
			return GetToken(160, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] KW_KEY_TYPE() { return GetTokens(116); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_KEY_TYPE(int i) {
			return GetToken(116, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] KW_VALUE_TYPE() { return GetTokens(159); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_VALUE_TYPE(int i) {
			return GetToken(159, i);
		}
		public ExtColumnNameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 168 sits between the plain column-name rule and the ordered-list rule.
		/// </summary>
		public override int RuleIndex { get { return 168; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExtColumnName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExtColumnName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExtColumnName(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A comma-separated list of ColumnNameOrderContext items, with the same counting and null
	/// rules as the other list nodes.
	/// </summary>
	public class ColumnNameOrderListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameOrderContext[] columnNameOrder() {
			return GetRuleContexts<ColumnNameOrderContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameOrderContext columnNameOrder(int i) {
			return GetRuleContext<ColumnNameOrderContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(334); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(334, i);
		}
		public ColumnNameOrderListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 169 must match this rule's slot in the parser's rule table.
		/// </summary>
		public override int RuleIndex { get { return 169; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameOrderList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameOrderList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameOrderList(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Frames a ColumnNameListContext between two terminals. The list's items are children of that
	/// inner node, not of this one, so any columnName lookup must go through columnNameList().
	/// </summary>
	public class ColumnParenthesesListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(336, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameListContext columnNameList() {
			// Returns null when no inner list was matched, so check it before calling columnName()
			// or columnName(int) on the result.
			return GetRuleContext<ColumnNameListContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(337, 0); }
		public ColumnParenthesesListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 170 must match the parser's rule table.
		/// </summary>
		public override int RuleIndex { get { return 170; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnParenthesesList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnParenthesesList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnParenthesesList(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Exposes three child specification contexts, each read with index 0. Each accessor returns
	/// null when that part is absent, so a null result means that part was not given, not that an
	/// error occurred.
	/// </summary>
	public class EnableValidateSpecificationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public EnableSpecificationContext enableSpecification() {
			return GetRuleContext<EnableSpecificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ValidateSpecificationContext validateSpecification() {
			return GetRuleContext<ValidateSpecificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public EnforcedSpecificationContext enforcedSpecification() {
			return GetRuleContext<EnforcedSpecificationContext>(0);
		}
		public EnableValidateSpecificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 171. The three contexts this node exposes carry indexes 172 to 174.
		/// </summary>
		public override int RuleIndex { get { return 171; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterEnableValidateSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitEnableValidateSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitEnableValidateSpecification(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Carries one of two keywords, with token types 125 and 126. A caller tells the cases apart by
	/// which accessor returns non-null.
	/// </summary>
	public class EnableSpecificationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ENABLE() { return GetToken(125, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DISABLE() { return GetToken(126, 0); }
		public EnableSpecificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 172 must match the parser's rule table.
		/// </summary>
		public override int RuleIndex { get { return 172; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterEnableSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitEnableSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitEnableSpecification(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Same pattern as the enable node, with token types 292 and 293. Test for null to tell which
	/// keyword was matched.
	/// </summary>
	public class ValidateSpecificationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_VALIDATE() { return GetToken(292, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_NOVALIDATE() { return GetToken(293, 0); }
		public ValidateSpecificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 173 must match the parser's rule table.
		/// </summary>
		public override int RuleIndex { get { return 173; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterValidateSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitValidateSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitValidateSpecification(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// KW_ENFORCED() and KW_NOT() are read independently. A non-null KW_NOT marks the negated form,
	/// and a null one the plain form.
	/// </summary>
	public class EnforcedSpecificationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ENFORCED() { return GetToken(291, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_NOT() { return GetToken(7, 0); }
		public EnforcedSpecificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index 174 is the last in this consecutive block of rules.
		/// </summary>
		public override int RuleIndex { get { return 174; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterEnforcedSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitEnforcedSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			// As with every other node here, a visitor of the wrong type or result type falls back
			// to VisitChildren instead of VisitEnforcedSpecification.
			if (typedVisitor != null) return typedVisitor.VisitEnforcedSpecification(this);
			else return visitor.VisitChildren(this);
		}
	}
}
