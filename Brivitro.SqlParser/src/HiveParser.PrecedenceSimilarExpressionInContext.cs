/*
 * Represents a precedenceSimilarExpressionIn node with accessors for a subQueryExpression child
 * and an expressionsInParenthesis child; a caller checks which one returns non-null to learn what
 * the node contains. It is reached through precedenceSimilarExpressionAtom's accessor of the same
 * name, and its hooks dispatch to the PrecedenceSimilarExpressionIn listener and visitor methods.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class PrecedenceSimilarExpressionInContext : ParserRuleContext {
		/// <summary>
		/// Returns the first subQueryExpression child or null; the accessor below behaves the same
		/// way for expressionsInParenthesis.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public SubQueryExpressionContext subQueryExpression() {
			return GetRuleContext<SubQueryExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionsInParenthesisContext expressionsInParenthesis() {
			return GetRuleContext<ExpressionsInParenthesisContext>(0);
		}
		public PrecedenceSimilarExpressionInContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Maps the node to RULE_precedenceSimilarExpressionIn for rule-name lookups.
		/// </summary>
		public override int RuleIndex { get { return RULE_precedenceSimilarExpressionIn; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrecedenceSimilarExpressionIn(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrecedenceSimilarExpressionIn(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrecedenceSimilarExpressionIn(this);
			else return visitor.VisitChildren(this);
		}
	}
}
