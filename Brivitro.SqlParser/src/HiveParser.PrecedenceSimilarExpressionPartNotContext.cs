/*
 * Represents a precedenceSimilarExpressionPartNot node with accessors for a
 * precedenceRegexpOperator child, an expression child and a precedenceSimilarExpressionAtom child;
 * a caller checks which ones return non-null to see what the node holds. It is reached through
 * precedenceSimilarExpressionPart's accessor of the same name, and its hooks call the
 * PrecedenceSimilarExpressionPartNot listener and visitor methods.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class PrecedenceSimilarExpressionPartNotContext : ParserRuleContext {
		/// <summary>
		/// Returns the first precedenceRegexpOperator child, or null when none is present.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public PrecedenceRegexpOperatorContext precedenceRegexpOperator() {
			return GetRuleContext<PrecedenceRegexpOperatorContext>(0);
		}
		/// <summary>
		/// Only the first expression child is reachable here, since this class offers no array or
		/// indexed form.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PrecedenceSimilarExpressionAtomContext precedenceSimilarExpressionAtom() {
			return GetRuleContext<PrecedenceSimilarExpressionAtomContext>(0);
		}
		public PrecedenceSimilarExpressionPartNotContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_precedenceSimilarExpressionPartNot; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrecedenceSimilarExpressionPartNot(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrecedenceSimilarExpressionPartNot(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// A visitor of another type gets VisitChildren instead.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrecedenceSimilarExpressionPartNot(this);
			else return visitor.VisitChildren(this);
		}
	}
}
