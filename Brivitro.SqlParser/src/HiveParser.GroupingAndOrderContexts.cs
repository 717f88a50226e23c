using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Tree;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {

	public partial class GroupByEmptyContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public GroupByEmptyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_groupByEmpty; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterGroupByEmpty(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitGroupByEmpty(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitGroupByEmpty(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class RollupStandardContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLLUP() { return GetToken(HiveParser.KW_ROLLUP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CUBE() { return GetToken(HiveParser.KW_CUBE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public RollupStandardContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_rollupStandard; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterRollupStandard(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitRollupStandard(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRollupStandard(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class RollupOldSyntaxContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionsNotInParenthesisContext expressionsNotInParenthesis() {
			return GetRuleContext<ExpressionsNotInParenthesisContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_WITH() { return GetToken(HiveParser.KW_WITH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLLUP() { return GetToken(HiveParser.KW_ROLLUP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CUBE() { return GetToken(HiveParser.KW_CUBE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_GROUPING() { return GetToken(HiveParser.KW_GROUPING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SETS() { return GetToken(HiveParser.KW_SETS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public GroupingSetExpressionContext[] groupingSetExpression() {
			return GetRuleContexts<GroupingSetExpressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public GroupingSetExpressionContext groupingSetExpression(int i) {
			return GetRuleContext<GroupingSetExpressionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public RollupOldSyntaxContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_rollupOldSyntax; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterRollupOldSyntax(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitRollupOldSyntax(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRollupOldSyntax(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class GroupingSetExpressionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public GroupingSetExpressionMultipleContext groupingSetExpressionMultiple() {
			return GetRuleContext<GroupingSetExpressionMultipleContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public GroupingExpressionSingleContext groupingExpressionSingle() {
			return GetRuleContext<GroupingExpressionSingleContext>(0);
		}
		public GroupingSetExpressionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_groupingSetExpression; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterGroupingSetExpression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitGroupingSetExpression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitGroupingSetExpression(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class GroupingSetExpressionMultipleContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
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
		public GroupingSetExpressionMultipleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_groupingSetExpressionMultiple; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterGroupingSetExpressionMultiple(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitGroupingSetExpressionMultiple(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitGroupingSetExpressionMultiple(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class GroupingExpressionSingleContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public GroupingExpressionSingleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_groupingExpressionSingle; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterGroupingExpressionSingle(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitGroupingExpressionSingle(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitGroupingExpressionSingle(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class HavingClauseContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_HAVING() { return GetToken(HiveParser.KW_HAVING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public HavingConditionContext havingCondition() {
			return GetRuleContext<HavingConditionContext>(0);
		}
		public HavingClauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_havingClause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterHavingClause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitHavingClause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitHavingClause(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class HavingConditionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public HavingConditionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_havingCondition; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterHavingCondition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitHavingCondition(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitHavingCondition(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ExpressionsInParenthesisContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionsNotInParenthesisContext expressionsNotInParenthesis() {
			return GetRuleContext<ExpressionsNotInParenthesisContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public ExpressionsInParenthesisContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expressionsInParenthesis; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExpressionsInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExpressionsInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExpressionsInParenthesis(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ExpressionsNotInParenthesisContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionPartContext expressionPart() {
			return GetRuleContext<ExpressionPartContext>(0);
		}
		public ExpressionsNotInParenthesisContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expressionsNotInParenthesis; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExpressionsNotInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExpressionsNotInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExpressionsNotInParenthesis(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ExpressionPartContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		public ExpressionPartContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expressionPart; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExpressionPart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExpressionPart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExpressionPart(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ExpressionsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionsInParenthesisContext expressionsInParenthesis() {
			return GetRuleContext<ExpressionsInParenthesisContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionsNotInParenthesisContext expressionsNotInParenthesis() {
			return GetRuleContext<ExpressionsNotInParenthesisContext>(0);
		}
		public ExpressionsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expressions; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterExpressions(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitExpressions(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExpressions(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnRefOrderInParenthesisContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnRefOrderContext[] columnRefOrder() {
			return GetRuleContexts<ColumnRefOrderContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnRefOrderContext columnRefOrder(int i) {
			return GetRuleContext<ColumnRefOrderContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public ColumnRefOrderInParenthesisContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_columnRefOrderInParenthesis; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnRefOrderInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnRefOrderInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnRefOrderInParenthesis(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ColumnRefOrderNotInParenthesisContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnRefOrderContext[] columnRefOrder() {
			return GetRuleContexts<ColumnRefOrderContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnRefOrderContext columnRefOrder(int i) {
			return GetRuleContext<ColumnRefOrderContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public ColumnRefOrderNotInParenthesisContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_columnRefOrderNotInParenthesis; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterColumnRefOrderNotInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitColumnRefOrderNotInParenthesis(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitColumnRefOrderNotInParenthesis(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class OrderByClauseContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ORDER() { return GetToken(HiveParser.KW_ORDER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BY() { return GetToken(HiveParser.KW_BY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnRefOrderContext[] columnRefOrder() {
			return GetRuleContexts<ColumnRefOrderContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnRefOrderContext columnRefOrder(int i) {
			return GetRuleContext<ColumnRefOrderContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public OrderByClauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_orderByClause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterOrderByClause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitOrderByClause(this);
		}
	}
}
