/*
 * Defines the parse-tree node types that HiveParser builds for RELY/NORELY flags, primary and
 * foreign key constraints, skewed-value lists and column ordering clauses. Each node subclasses
 * ParserRuleContext and is linked to its parent and invoking state when it is constructed. Typed
 * accessors search only the node's direct children for a token type or a rule-context type, by
 * position. During a tree walk, EnterRule and ExitRule are called around each node with a
 * listener, and Accept hands the node to a visitor. Both downcast to the Hive-specific interface
 * and route to the matching Enter, Exit or Visit method, so a node never needs the concrete
 * listener or visitor type. The nodes nest as the rules do: a pair list holds pairs, each pair
 * holds a value list, and each value list holds single values.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

using System.CodeDom.Compiler;
using Antlr4.Runtime.Tree;

#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 1591

namespace Brivitro.SqlParser
{
public partial class HiveParser : Parser {
	/// <summary>
	/// Node for the RELY/NORELY choice. A consumer tells which keyword was written by checking
	/// which of the two accessors returns a non-null terminal, because GetToken yields null when no
	/// direct child has that token type.
	/// </summary>
	public class RelySpecificationContext : ParserRuleContext {
		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this accessor and every other member
		/// marked the same way, so stepping through a tree walk lands in listener or visitor code
		/// instead.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RELY() { return GetToken(HiveParser.KW_RELY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_NORELY() { return GetToken(HiveParser.KW_NORELY, 0); }
		/// <summary>
		/// The parent link and invoking state go straight to ParserRuleContext. The node starts
		/// with no children, so every accessor returns null, or an empty array, until children are
		/// added.
		/// </summary>
		public RelySpecificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RuleIndex ties this node type to its rule constant, which the runtime uses to look up
		/// the rule's name, for example when printing a tree.
		/// </summary>
		public override int RuleIndex { get { return RULE_relySpecification; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The as-cast yields null for a listener that does not implement IHiveParserListener,
			// so such a listener silently gets no callback for this node rather than an exception.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterRelySpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			// ExitRule mirrors EnterRule. A walker calls it after all of this node's children have
			// been walked, so exit callbacks fire in post-order, children before parents.
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitRelySpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// A visitor that does not implement the Hive interface falls back to VisitChildren,
			// which visits each child and combines their results through that visitor's own
			// aggregation; no Hive-specific handling runs for this node.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRelySpecification(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a primary-key constraint in a create context. KW_CONSTRAINT and identifier return
	/// null when the node holds no such child, so callers must test them before reading a
	/// constraint name.
	/// </summary>
	public class CreateConstraintContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public PkConstraintContext pkConstraint() {
			// GetRuleContext with index 0 returns the first direct child of this context type, or
			// null if there is none; children of other types are not counted toward the index.
			return GetRuleContext<PkConstraintContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CONSTRAINT() { return GetToken(HiveParser.KW_CONSTRAINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsCreateContext constraintOptsCreate() {
			return GetRuleContext<ConstraintOptsCreateContext>(0);
		}
		/// <summary>
		/// As with every node here, the constructor only records the parent and invoking state; the
		/// children are attached afterwards.
		/// </summary>
		public CreateConstraintContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_createConstraint; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterCreateConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitCreateConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCreateConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Same shape as CreateConstraintContext, but the trailing options are a
	/// ConstraintOptsAlterContext. Code that handles both kinds must branch on the node type to
	/// read the options.
	/// </summary>
	public class AlterConstraintWithNameContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CONSTRAINT() { return GetToken(HiveParser.KW_CONSTRAINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PkConstraintContext pkConstraint() {
			return GetRuleContext<PkConstraintContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsAlterContext constraintOptsAlter() {
			return GetRuleContext<ConstraintOptsAlterContext>(0);
		}
		public AlterConstraintWithNameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterConstraintWithName; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterConstraintWithName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterConstraintWithName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterConstraintWithName(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node holding the primary-key marker and its parenthesized column list.
	/// </summary>
	public class PkConstraintContext : ParserRuleContext {
		/// <summary>
		/// pkCols is a plain public field, not a lookup. It stays null unless something assigns it,
		/// whereas columnParenthesesList() searches the children on every call. The two are
		/// independent: reading one never sets the other.
		/// </summary>
		public ColumnParenthesesListContext pkCols;
		[System.Diagnostics.DebuggerNonUserCode]
		public TableConstraintPrimaryKeyContext tableConstraintPrimaryKey() {
			return GetRuleContext<TableConstraintPrimaryKeyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnParenthesesListContext columnParenthesesList() {
			return GetRuleContext<ColumnParenthesesListContext>(0);
		}
		public PkConstraintContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_pkConstraint; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPkConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPkConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPkConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node for a foreign key in a create context. It carries two column lists of the same type, so
	/// callers must pick between them by index.
	/// </summary>
	public class CreateForeignKeyContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FOREIGN() { return GetToken(HiveParser.KW_FOREIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_KEY() { return GetToken(HiveParser.KW_KEY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnParenthesesListContext[] columnParenthesesList() {
			return GetRuleContexts<ColumnParenthesesListContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnParenthesesListContext columnParenthesesList(int i) {
			return GetRuleContext<ColumnParenthesesListContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REFERENCES() { return GetToken(HiveParser.KW_REFERENCES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CONSTRAINT() { return GetToken(HiveParser.KW_CONSTRAINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsCreateContext constraintOptsCreate() {
			return GetRuleContext<ConstraintOptsCreateContext>(0);
		}
		public CreateForeignKeyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_createForeignKey; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterCreateForeignKey(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitCreateForeignKey(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCreateForeignKey(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Alter-context twin of CreateForeignKeyContext; the only difference is that its options come
	/// from ConstraintOptsAlterContext.
	/// </summary>
	public class AlterForeignKeyWithNameContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CONSTRAINT() { return GetToken(HiveParser.KW_CONSTRAINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FOREIGN() { return GetToken(HiveParser.KW_FOREIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_KEY() { return GetToken(HiveParser.KW_KEY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnParenthesesListContext[] columnParenthesesList() {
			return GetRuleContexts<ColumnParenthesesListContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnParenthesesListContext columnParenthesesList(int i) {
			return GetRuleContext<ColumnParenthesesListContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REFERENCES() { return GetToken(HiveParser.KW_REFERENCES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstraintOptsAlterContext constraintOptsAlter() {
			return GetRuleContext<ConstraintOptsAlterContext>(0);
		}
		public AlterForeignKeyWithNameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alterForeignKeyWithName; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterForeignKeyWithName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterForeignKeyWithName(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterForeignKeyWithName(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Holds either a single value list or a list of parenthesized pairs. Both accessors use index
	/// 0 of their own type, so the one that is absent returns null, and a consumer picks the branch
	/// from whichever result is non-null.
	/// </summary>
	public class SkewedValueElementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValuesContext skewedColumnValues() {
			return GetRuleContext<SkewedColumnValuesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValuePairListContext skewedColumnValuePairList() {
			return GetRuleContext<SkewedColumnValuePairListContext>(0);
		}
		public SkewedValueElementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedValueElement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedValueElement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedValueElement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedValueElement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Comma-separated sequence of parenthesized pairs.
	/// </summary>
	public class SkewedColumnValuePairListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValuePairContext[] skewedColumnValuePair() {
			return GetRuleContexts<SkewedColumnValuePairContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValuePairContext skewedColumnValuePair(int i) {
			return GetRuleContext<SkewedColumnValuePairContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public SkewedColumnValuePairListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedColumnValuePairList; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedColumnValuePairList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedColumnValuePairList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedColumnValuePairList(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// One parenthesized group made of LPAREN, a value list and RPAREN. For (1,2), the nested value
	/// list holds two SkewedColumnValueContext children and one COMMA.
	/// </summary>
	public class SkewedColumnValuePairContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValuesContext skewedColumnValues() {
			return GetRuleContext<SkewedColumnValuesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public SkewedColumnValuePairContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedColumnValuePair; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedColumnValuePair(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedColumnValuePair(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedColumnValuePair(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Comma-separated sequence of single skewed values, kept as alternating value and COMMA
	/// children.
	/// </summary>
	public class SkewedColumnValuesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValueContext[] skewedColumnValue() {
			return GetRuleContexts<SkewedColumnValueContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValueContext skewedColumnValue(int i) {
			return GetRuleContext<SkewedColumnValueContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public SkewedColumnValuesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedColumnValues; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedColumnValues(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedColumnValues(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedColumnValues(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A single skewed value; its only accessor returns a ConstantContext child, and the literal's
	/// form is left to that node.
	/// </summary>
	public class SkewedColumnValueContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ConstantContext constant() {
			return GetRuleContext<ConstantContext>(0);
		}
		public SkewedColumnValueContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedColumnValue; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedColumnValue(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedColumnValue(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedColumnValue(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Node that names its value either as one bare SkewedColumnValueContext or as one
	/// parenthesized SkewedColumnValuePairContext. As with SkewedValueElementContext, whichever
	/// accessor returns non-null shows which form was parsed.
	/// </summary>
	public class SkewedValueLocationElementContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValueContext skewedColumnValue() {
			return GetRuleContext<SkewedColumnValueContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SkewedColumnValuePairContext skewedColumnValuePair() {
			return GetRuleContext<SkewedColumnValuePairContext>(0);
		}
		public SkewedValueLocationElementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_skewedValueLocationElement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSkewedValueLocationElement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSkewedValueLocationElement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSkewedValueLocationElement(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Sort direction node. At most one of KW_ASC and KW_DESC is read back by a consumer; each
	/// accessor returns null when its keyword is not a child.
	/// </summary>
	public class OrderSpecificationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ASC() { return GetToken(HiveParser.KW_ASC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DESC() { return GetToken(HiveParser.KW_DESC, 0); }
		public OrderSpecificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_orderSpecification; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterOrderSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitOrderSpecification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitOrderSpecification(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Null-placement node in which KW_NULLS is followed by KW_FIRST or KW_LAST; read the placement
	/// from whichever of those two is non-null.
	/// </summary>
	public class NullOrderingContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_NULLS() { return GetToken(HiveParser.KW_NULLS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FIRST() { return GetToken(HiveParser.KW_FIRST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LAST() { return GetToken(HiveParser.KW_LAST, 0); }
		public NullOrderingContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_nullOrdering; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterNullOrdering(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitNullOrdering(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNullOrdering(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A column name followed by ordering parts. orderSpecification() and nullOrdering() return
	/// null when the node holds no such child, so code that needs a direction or null placement
	/// must supply its own default in that case.
	/// </summary>
	public class ColumnNameOrderContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public OrderSpecificationContext orderSpecification() {
			return GetRuleContext<OrderSpecificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public NullOrderingContext nullOrdering() {
			return GetRuleContext<NullOrderingContext>(0);
		}
		public ColumnNameOrderContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_columnNameOrder; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnNameOrder(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnNameOrder(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnNameOrder(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnNameCommentListContext : ParserRuleContext {
		/// <summary>
		/// Returns every ColumnNameCommentContext child in text order, as an empty array when there
		/// are none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameCommentContext[] columnNameComment() {
			return GetRuleContexts<ColumnNameCommentContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameCommentContext columnNameComment(int i) {
			return GetRuleContext<ColumnNameCommentContext>(i);
		}
		/// <summary>
		/// Direct-child COMMA tokens only, so two entries separated by one comma give a single
		/// element here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
	}
}
} // namespace Brivitro.SqlParser
