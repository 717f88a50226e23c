using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	[RuleVersion(0)]
	public PrecedenceRegexpOperatorContext precedenceRegexpOperator() {
		PrecedenceRegexpOperatorContext _localctx = new PrecedenceRegexpOperatorContext(Context, State);
		EnterRule(_localctx, 696, RULE_precedenceRegexpOperator);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3912;
			_la = TokenStream.LA(1);
			if ( !(_la==8 || _la==136 || _la==137) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceSimilarOperatorContext precedenceSimilarOperator() {
		PrecedenceSimilarOperatorContext _localctx = new PrecedenceSimilarOperatorContext(Context, State);
		EnterRule(_localctx, 698, RULE_precedenceSimilarOperator);
		try {
			State = 3919;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 8:
			case 136:
			case 137:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3914;
				precedenceRegexpOperator();
				}
				break;
			case 345:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3915;
				Match(345);
				}
				break;
			case 346:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3916;
				Match(346);
				}
				break;
			case 347:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3917;
				Match(347);
				}
				break;
			case 348:
				EnterOuterAlt(_localctx, 5);
				{
				State = 3918;
				Match(348);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceDistinctOperatorContext precedenceDistinctOperator() {
		PrecedenceDistinctOperatorContext _localctx = new PrecedenceDistinctOperatorContext(Context, State);
		EnterRule(_localctx, 700, RULE_precedenceDistinctOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3921;
			Match(63);
			State = 3922;
			Match(24);
			State = 3923;
			Match(21);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceEqualOperatorContext precedenceEqualOperator() {
		PrecedenceEqualOperatorContext _localctx = new PrecedenceEqualOperatorContext(Context, State);
		EnterRule(_localctx, 702, RULE_precedenceEqualOperator);
		try {
			State = 3932;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 342:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3925;
				Match(342);
				}
				break;
			case 343:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3926;
				Match(343);
				}
				break;
			case 344:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3927;
				Match(344);
				}
				break;
			case 63:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3928;
				Match(63);
				State = 3929;
				Match(7);
				State = 3930;
				Match(24);
				State = 3931;
				Match(21);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceNotOperatorContext precedenceNotOperator() {
		PrecedenceNotOperatorContext _localctx = new PrecedenceNotOperatorContext(Context, State);
		EnterRule(_localctx, 704, RULE_precedenceNotOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3934;
			Match(7);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceAndOperatorContext precedenceAndOperator() {
		PrecedenceAndOperatorContext _localctx = new PrecedenceAndOperatorContext(Context, State);
		EnterRule(_localctx, 706, RULE_precedenceAndOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3936;
			Match(5);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceOrOperatorContext precedenceOrOperator() {
		PrecedenceOrOperatorContext _localctx = new PrecedenceOrOperatorContext(Context, State);
		EnterRule(_localctx, 708, RULE_precedenceOrOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3938;
			Match(6);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public ExpressionContext expression() {
		return expression(0);
	}

	private ExpressionContext expression(int _p) {
		ParserRuleContext _parentctx = Context;
		int _parentState = State;
		ExpressionContext _localctx = new ExpressionContext(Context, _parentState);
		ExpressionContext _prevctx = _localctx;
		int _startState = 710;
		EnterRecursionRule(_localctx, 710, RULE_expression, _p);
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 3965;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,479,Context) ) {
			case 1:
				{
				State = 3941;
				atomExpression();
				State = 3950;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,478,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						State = 3948;
						ErrorHandler.Sync(this);
						switch (TokenStream.LA(1)) {
						case 332:
							{
							State = 3946;
							Match(332);
							State = 3947;
							identifier();
							}
							break;
						case 338:
							{
							State = 3942;
							Match(338);
							State = 3943;
							expression(0);
							State = 3944;
							Match(339);
							}
							break;
						default:
							throw new NoViableAltException(this);
						}
						} 
					}
					State = 3952;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,478,Context);
				}
				}
				break;
			case 2:
				{
				State = 3953;
				precedenceUnaryOperator();
				State = 3954;
				expression(15);
				}
				break;
			case 3:
				{
				State = 3956;
				Match(11);
				State = 3957;
				subQueryExpression();
				}
				break;
			case 4:
				{
				State = 3958;
				precedenceNotOperator();
				State = 3959;
				expression(4);
				}
				break;
			case 5:
				{
				State = 3961;
				Match(336);
				State = 3962;
				expression(0);
				State = 3963;
				Match(337);
				}
				break;
			}
			Context.Stop = TokenStream.LT(-1);
			State = 4013;
			ErrorHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(TokenStream,482,Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					if ( ParseListeners!=null )
						TriggerExitRuleEvent();
					_prevctx = _localctx;
					{
					State = 4011;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,481,Context) ) {
					case 1:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3967;
						if (!(Precpred(Context, 13))) throw new FailedPredicateException(this, "Precpred(Context, 13)");
						State = 3968;
						precedenceBitwiseXorOperator();
						State = 3969;
						expression(14);
						}
						break;
					case 2:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3971;
						if (!(Precpred(Context, 12))) throw new FailedPredicateException(this, "Precpred(Context, 12)");
						State = 3972;
						precedenceStarOperator();
						State = 3973;
						expression(13);
						}
						break;
					case 3:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3975;
						if (!(Precpred(Context, 11))) throw new FailedPredicateException(this, "Precpred(Context, 11)");
						State = 3976;
						precedencePlusOperator();
						State = 3977;
						expression(12);
						}
						break;
					case 4:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3979;
						if (!(Precpred(Context, 10))) throw new FailedPredicateException(this, "Precpred(Context, 10)");
						State = 3980;
						precedenceConcatenateOperator();
						State = 3981;
						expression(11);
						}
						break;
					case 5:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3983;
						if (!(Precpred(Context, 9))) throw new FailedPredicateException(this, "Precpred(Context, 9)");
						State = 3984;
						precedenceAmpersandOperator();
						State = 3985;
						expression(10);
						}
						break;
					case 6:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3987;
						if (!(Precpred(Context, 8))) throw new FailedPredicateException(this, "Precpred(Context, 8)");
						State = 3988;
						precedenceBitwiseOrOperator();
						State = 3989;
						expression(9);
						}
						break;
					case 7:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3991;
						if (!(Precpred(Context, 5))) throw new FailedPredicateException(this, "Precpred(Context, 5)");
						State = 3994;
						ErrorHandler.Sync(this);
						switch ( Interpreter.AdaptivePredict(TokenStream,480,Context) ) {
						case 1:
							{
							State = 3992;
							precedenceEqualOperator();
							}
							break;
						case 2:
							{
							State = 3993;
							precedenceDistinctOperator();
							}
							break;
						}
						State = 3996;
						expression(6);
						}
						break;
					case 8:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 3998;
						if (!(Precpred(Context, 3))) throw new FailedPredicateException(this, "Precpred(Context, 3)");
						State = 3999;
						precedenceAndOperator();
						State = 4000;
						expression(4);
						}
						break;
					case 9:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 4002;
						if (!(Precpred(Context, 2))) throw new FailedPredicateException(this, "Precpred(Context, 2)");
						State = 4003;
						precedenceOrOperator();
						State = 4004;
						expression(3);
						}
						break;
					case 10:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 4006;
						if (!(Precpred(Context, 14))) throw new FailedPredicateException(this, "Precpred(Context, 14)");
						State = 4007;
						Match(63);
						State = 4008;
						isCondition();
						}
						break;
					case 11:
						{
						_localctx = new ExpressionContext(_parentctx, _parentState);
						PushNewRecursionContext(_localctx, _startState, RULE_expression);
						State = 4009;
						if (!(Precpred(Context, 7))) throw new FailedPredicateException(this, "Precpred(Context, 7)");
						State = 4010;
						precedenceSimilarExpressionPart();
						}
						break;
					}
					} 
				}
				State = 4015;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,482,Context);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			UnrollRecursionContexts(_parentctx);
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public SubQueryExpressionContext subQueryExpression() {
		SubQueryExpressionContext _localctx = new SubQueryExpressionContext(Context, State);
		EnterRule(_localctx, 712, RULE_subQueryExpression);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4016;
			Match(336);
			State = 4017;
			selectStatement();
			State = 4018;
			Match(337);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceSimilarExpressionPartContext precedenceSimilarExpressionPart() {
		PrecedenceSimilarExpressionPartContext _localctx = new PrecedenceSimilarExpressionPartContext(Context, State);
		EnterRule(_localctx, 714, RULE_precedenceSimilarExpressionPart);
		try {
			State = 4026;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,483,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 4020;
				precedenceSimilarOperator();
				State = 4021;
				expression(0);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 4023;
				precedenceSimilarExpressionAtom();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 4024;
				Match(7);
				State = 4025;
				precedenceSimilarExpressionPartNot();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceSimilarExpressionAtomContext precedenceSimilarExpressionAtom() {
		PrecedenceSimilarExpressionAtomContext _localctx = new PrecedenceSimilarExpressionAtomContext(Context, State);
		EnterRule(_localctx, 716, RULE_precedenceSimilarExpressionAtom);
		try {
			State = 4041;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,484,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 4028;
				Match(180);
				State = 4029;
				precedenceSimilarExpressionIn();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 4030;
				Match(204);
				State = 4031;
				expression(0);
				State = 4032;
				Match(5);
				State = 4033;
				expression(0);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 4035;
				Match(8);
				State = 4036;
				Match(9);
				State = 4037;
				expressionsInParenthesis();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 4038;
				Match(8);
				State = 4039;
				Match(3);
				State = 4040;
				expressionsInParenthesis();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceSimilarExpressionInContext precedenceSimilarExpressionIn() {
		PrecedenceSimilarExpressionInContext _localctx = new PrecedenceSimilarExpressionInContext(Context, State);
		EnterRule(_localctx, 718, RULE_precedenceSimilarExpressionIn);
		try {
			State = 4045;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,485,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 4043;
				subQueryExpression();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 4044;
				expressionsInParenthesis();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PrecedenceSimilarExpressionPartNotContext precedenceSimilarExpressionPartNot() {
		PrecedenceSimilarExpressionPartNotContext _localctx = new PrecedenceSimilarExpressionPartNotContext(Context, State);
		EnterRule(_localctx, 720, RULE_precedenceSimilarExpressionPartNot);
		try {
			State = 4051;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,486,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 4047;
				precedenceRegexpOperator();
				State = 4048;
				expression(0);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 4050;
				precedenceSimilarExpressionAtom();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public BooleanValueContext booleanValue() {
		BooleanValueContext _localctx = new BooleanValueContext(Context, State);
		EnterRule(_localctx, 722, RULE_booleanValue);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4053;
			_la = TokenStream.LA(1);
			if ( !(_la==1 || _la==2) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public BooleanValueTokContext booleanValueTok() {
		BooleanValueTokContext _localctx = new BooleanValueTokContext(Context, State);
		EnterRule(_localctx, 724, RULE_booleanValueTok);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4055;
			_la = TokenStream.LA(1);
			if ( !(_la==1 || _la==2) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public TableOrPartitionContext tableOrPartition() {
		TableOrPartitionContext _localctx = new TableOrPartitionContext(Context, State);
		EnterRule(_localctx, 726, RULE_tableOrPartition);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4057;
			tableName();
			State = 4059;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==35) {
				{
				State = 4058;
				partitionSpec();
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public PartitionSpecContext partitionSpec() {
		PartitionSpecContext _localctx = new PartitionSpecContext(Context, State);
		EnterRule(_localctx, 728, RULE_partitionSpec);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4061;
			Match(35);
			State = 4062;
			Match(336);
			State = 4063;
			partitionVal();
			State = 4068;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==334) {
				{
				{
				State = 4064;
				Match(334);
				State = 4065;
				partitionVal();
				}
				}
				State = 4070;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 4071;
			Match(337);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
}
