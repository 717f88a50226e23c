/*
 * Models a precedenceSimilarExpressionPart node that exposes a precedenceSimilarExpressionAtom
 * child, a KW_NOT token and a precedenceSimilarExpressionPartNot child. A caller tests KW_NOT()
 * for null to see whether a NOT is present, then reads whichever sub-rule child is non-null. Its
 * hooks call the PrecedenceSimilarExpressionPart methods of the listener and visitor.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class PrecedenceSimilarExpressionPartContext : ParserRuleContext {
		/// <summary>
		/// GetRuleContext searches direct children only, so this returns null when the atom sits
		/// under the precedenceSimilarExpressionPartNot child instead.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public PrecedenceSimilarExpressionAtomContext precedenceSimilarExpressionAtom() {
			return GetRuleContext<PrecedenceSimilarExpressionAtomContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_NOT() { return GetToken(HiveParser.KW_NOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrecedenceSimilarExpressionPartNotContext precedenceSimilarExpressionPartNot() {
			return GetRuleContext<PrecedenceSimilarExpressionPartNotContext>(0);
		}
		public PrecedenceSimilarExpressionPartContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_precedenceSimilarExpressionPart; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrecedenceSimilarExpressionPart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrecedenceSimilarExpressionPart(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// A visitor of another type gets VisitChildren instead of the typed call.
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrecedenceSimilarExpressionPart(this);
			else return visitor.VisitChildren(this);
		}
	}
}
