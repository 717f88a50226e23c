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
	public partial class Window_clauseContext : ParserRuleContext {
		public override int RuleIndex { get { return RULE_window_clause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_clause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_clause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_clause(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class Window_defnContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AS() { return GetToken(HiveParser.KW_AS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_specificationContext window_specification() {
			return GetRuleContext<Window_specificationContext>(0);
		}
		public Window_defnContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_window_defn; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_defn(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_defn(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_defn(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class Window_specificationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitioningSpecContext partitioningSpec() {
			return GetRuleContext<PartitioningSpecContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_frameContext window_frame() {
			return GetRuleContext<Window_frameContext>(0);
		}
		public Window_specificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_window_specification; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_specification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_specification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_specification(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class Window_frameContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_range_expressionContext window_range_expression() {
			return GetRuleContext<Window_range_expressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_value_expressionContext window_value_expression() {
			return GetRuleContext<Window_value_expressionContext>(0);
		}
		public Window_frameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_window_frame; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_frame(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_frame(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_frame(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class Window_range_expressionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROWS() { return GetToken(HiveParser.KW_ROWS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_frame_start_boundaryContext window_frame_start_boundary() {
			return GetRuleContext<Window_frame_start_boundaryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BETWEEN() { return GetToken(HiveParser.KW_BETWEEN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_frame_boundaryContext[] window_frame_boundary() {
			return GetRuleContexts<Window_frame_boundaryContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_frame_boundaryContext window_frame_boundary(int i) {
			return GetRuleContext<Window_frame_boundaryContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AND() { return GetToken(HiveParser.KW_AND, 0); }
		public Window_range_expressionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_window_range_expression; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_range_expression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_range_expression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_range_expression(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class Window_value_expressionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RANGE() { return GetToken(HiveParser.KW_RANGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_frame_start_boundaryContext window_frame_start_boundary() {
			return GetRuleContext<Window_frame_start_boundaryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BETWEEN() { return GetToken(HiveParser.KW_BETWEEN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_frame_boundaryContext[] window_frame_boundary() {
			return GetRuleContexts<Window_frame_boundaryContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Window_frame_boundaryContext window_frame_boundary(int i) {
			return GetRuleContext<Window_frame_boundaryContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AND() { return GetToken(HiveParser.KW_AND, 0); }
		public Window_value_expressionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_window_value_expression; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_value_expression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_value_expression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_value_expression(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class Window_frame_start_boundaryContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_UNBOUNDED() { return GetToken(HiveParser.KW_UNBOUNDED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PRECEDING() { return GetToken(HiveParser.KW_PRECEDING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CURRENT() { return GetToken(HiveParser.KW_CURRENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROW() { return GetToken(HiveParser.KW_ROW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode Number() { return GetToken(HiveParser.Number, 0); }
		public Window_frame_start_boundaryContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_window_frame_start_boundary; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_frame_start_boundary(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_frame_start_boundary(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_frame_start_boundary(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class Window_frame_boundaryContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_UNBOUNDED() { return GetToken(HiveParser.KW_UNBOUNDED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PRECEDING() { return GetToken(HiveParser.KW_PRECEDING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FOLLOWING() { return GetToken(HiveParser.KW_FOLLOWING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CURRENT() { return GetToken(HiveParser.KW_CURRENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROW() { return GetToken(HiveParser.KW_ROW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode Number() { return GetToken(HiveParser.Number, 0); }
		public Window_frame_boundaryContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_window_frame_boundary; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterWindow_frame_boundary(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitWindow_frame_boundary(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWindow_frame_boundary(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class TableAllColumnsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STAR() { return GetToken(HiveParser.STAR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(HiveParser.DOT, 0); }
		public TableAllColumnsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tableAllColumns; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterTableAllColumns(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitTableAllColumns(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableAllColumns(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class TableOrColumnContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		public TableOrColumnContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tableOrColumn; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterTableOrColumn(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitTableOrColumn(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableOrColumn(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ExpressionListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public ExpressionListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expressionList; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterExpressionList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitExpressionList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExpressionList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AliasListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext[] identifier() {
			return GetRuleContexts<IdentifierContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier(int i) {
			return GetRuleContext<IdentifierContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public AliasListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_aliasList; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterAliasList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitAliasList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAliasList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class FromClauseContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FROM() { return GetToken(HiveParser.KW_FROM, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public FromSourceContext fromSource() {
			return GetRuleContext<FromSourceContext>(0);
		}
		public FromClauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_fromClause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterFromClause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitFromClause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFromClause(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class FromSourceContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public UniqueJoinTokenContext uniqueJoinToken() {
			return GetRuleContext<UniqueJoinTokenContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public UniqueJoinSourceContext[] uniqueJoinSource() {
			return GetRuleContexts<UniqueJoinSourceContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public UniqueJoinSourceContext uniqueJoinSource(int i) {
			return GetRuleContext<UniqueJoinSourceContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public JoinSourceContext joinSource() {
			return GetRuleContext<JoinSourceContext>(0);
		}
		public FromSourceContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_fromSource; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterFromSource(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitFromSource(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFromSource(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AtomjoinSourceContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public TableSourceContext tableSource() {
			return GetRuleContext<TableSourceContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public LateralViewContext[] lateralView() {
			return GetRuleContexts<LateralViewContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public LateralViewContext lateralView(int i) {
			return GetRuleContext<LateralViewContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public VirtualTableSourceContext virtualTableSource() {
			return GetRuleContext<VirtualTableSourceContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SubQuerySourceContext subQuerySource() {
			return GetRuleContext<SubQuerySourceContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionedTableFunctionContext partitionedTableFunction() {
			return GetRuleContext<PartitionedTableFunctionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public JoinSourceContext joinSource() {
			return GetRuleContext<JoinSourceContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public AtomjoinSourceContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_atomjoinSource; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).EnterAtomjoinSource(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) ((IHiveParserListener)typedListener).ExitAtomjoinSource(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAtomjoinSource(this);
			else return visitor.VisitChildren(this);
		}
	}
}
