using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	[RuleVersion(0)]
	public FloorExpressionContext floorExpression() {
		FloorExpressionContext _localctx = new FloorExpressionContext(Context, State);
		EnterRule(_localctx, 650, RULE_floorExpression);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3782;
			Match(300);
			State = 3783;
			Match(336);
			State = 3784;
			expression(0);
			State = 3787;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==75) {
				{
				State = 3785;
				Match(75);
				State = 3786;
				floorDateQualifiers();
				}
			}

			State = 3789;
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
	public FloorDateQualifiersContext floorDateQualifiers() {
		FloorDateQualifiersContext _localctx = new FloorDateQualifiersContext(Context, State);
		EnterRule(_localctx, 652, RULE_floorDateQualifiers);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3791;
			_la = TokenStream.LA(1);
			if ( !(((((_la - 265)) & ~0x3f) == 0 && ((1L << (_la - 265)) & ((1L << (265 - 265)) | (1L << (267 - 265)) | (1L << (268 - 265)) | (1L << (269 - 265)) | (1L << (270 - 265)) | (1L << (272 - 265)) | (1L << (273 - 265)) | (1L << (274 - 265)))) != 0)) ) {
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
	public ExtractExpressionContext extractExpression() {
		ExtractExpressionContext _localctx = new ExtractExpressionContext(Context, State);
		EnterRule(_localctx, 654, RULE_extractExpression);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3793;
			Match(299);
			State = 3794;
			Match(336);
			State = 3795;
			timeQualifiers();
			State = 3796;
			Match(21);
			State = 3797;
			expression(0);
			State = 3798;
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
	public TimeQualifiersContext timeQualifiers() {
		TimeQualifiersContext _localctx = new TimeQualifiersContext(Context, State);
		EnterRule(_localctx, 656, RULE_timeQualifiers);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3800;
			_la = TokenStream.LA(1);
			if ( !(((((_la - 265)) & ~0x3f) == 0 && ((1L << (_la - 265)) & ((1L << (265 - 265)) | (1L << (267 - 265)) | (1L << (268 - 265)) | (1L << (269 - 265)) | (1L << (270 - 265)) | (1L << (271 - 265)) | (1L << (272 - 265)) | (1L << (273 - 265)) | (1L << (274 - 265)))) != 0)) ) {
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
	public ConstantContext constant() {
		ConstantContext _localctx = new ConstantContext(Context, State);
		EnterRule(_localctx, 658, RULE_constant);
		try {
			State = 3814;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,467,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3802;
				intervalLiteral();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3803;
				Match(367);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3804;
				dateLiteral();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3805;
				timestampLiteral();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 3806;
				timestampLocalTZLiteral();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 3807;
				Match(362);
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 3808;
				stringLiteralSequence();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 3809;
				Match(364);
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 3810;
				Match(365);
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 3811;
				charSetStringLiteral();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 3812;
				booleanValue();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 3813;
				Match(64);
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
	public StringLiteralSequenceContext stringLiteralSequence() {
		StringLiteralSequenceContext _localctx = new StringLiteralSequenceContext(Context, State);
		EnterRule(_localctx, 660, RULE_stringLiteralSequence);
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 3816;
			Match(362);
			State = 3818;
			ErrorHandler.Sync(this);
			_alt = 1;
			do {
				switch (_alt) {
				case 1:
					{
					{
					State = 3817;
					Match(362);
					}
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				State = 3820;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,468,Context);
			} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER );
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
	public CharSetStringLiteralContext charSetStringLiteral() {
		CharSetStringLiteralContext _localctx = new CharSetStringLiteralContext(Context, State);
		EnterRule(_localctx, 662, RULE_charSetStringLiteral);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3822;
			Match(370);
			State = 3823;
			Match(363);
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
	public DateLiteralContext dateLiteral() {
		DateLiteralContext _localctx = new DateLiteralContext(Context, State);
		EnterRule(_localctx, 664, RULE_dateLiteral);
		try {
			State = 3828;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 85:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3825;
				Match(85);
				State = 3826;
				Match(362);
				}
				break;
			case 237:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3827;
				Match(237);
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
	public TimestampLiteralContext timestampLiteral() {
		TimestampLiteralContext _localctx = new TimestampLiteralContext(Context, State);
		EnterRule(_localctx, 666, RULE_timestampLiteral);
		try {
			State = 3833;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 87:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3830;
				Match(87);
				State = 3831;
				Match(362);
				}
				break;
			case 238:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3832;
				Match(238);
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
	public TimestampLocalTZLiteralContext timestampLocalTZLiteral() {
		TimestampLocalTZLiteralContext _localctx = new TimestampLocalTZLiteralContext(Context, State);
		EnterRule(_localctx, 668, RULE_timestampLocalTZLiteral);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3835;
			Match(88);
			State = 3836;
			Match(362);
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
	public IntervalValueContext intervalValue() {
		IntervalValueContext _localctx = new IntervalValueContext(Context, State);
		EnterRule(_localctx, 670, RULE_intervalValue);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3838;
			_la = TokenStream.LA(1);
			if ( !(_la==362 || _la==367) ) {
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
	public IntervalLiteralContext intervalLiteral() {
		IntervalLiteralContext _localctx = new IntervalLiteralContext(Context, State);
		EnterRule(_localctx, 672, RULE_intervalLiteral);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3840;
			intervalValue();
			State = 3841;
			intervalQualifiers();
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
	public IntervalExpressionContext intervalExpression() {
		IntervalExpressionContext _localctx = new IntervalExpressionContext(Context, State);
		EnterRule(_localctx, 674, RULE_intervalExpression);
		try {
			State = 3858;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,471,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3843;
				Match(336);
				State = 3844;
				intervalValue();
				State = 3845;
				Match(337);
				State = 3846;
				intervalQualifiers();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3848;
				Match(91);
				State = 3849;
				intervalValue();
				State = 3850;
				intervalQualifiers();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3852;
				Match(91);
				State = 3853;
				Match(336);
				State = 3854;
				expression(0);
				State = 3855;
				Match(337);
				State = 3856;
				intervalQualifiers();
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
	public IntervalQualifiersContext intervalQualifiers() {
		IntervalQualifiersContext _localctx = new IntervalQualifiersContext(Context, State);
		EnterRule(_localctx, 676, RULE_intervalQualifiers);
		try {
			State = 3872;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,472,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3860;
				Match(265);
				State = 3861;
				Match(75);
				State = 3862;
				Match(268);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3863;
				Match(270);
				State = 3864;
				Match(75);
				State = 3865;
				Match(274);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3866;
				Match(265);
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3867;
				Match(268);
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 3868;
				Match(270);
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 3869;
				Match(272);
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 3870;
				Match(273);
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 3871;
				Match(274);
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
	public AtomExpressionContext atomExpression() {
		AtomExpressionContext _localctx = new AtomExpressionContext(Context, State);
		EnterRule(_localctx, 678, RULE_atomExpression);
		try {
			State = 3885;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,473,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3874;
				constant();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3875;
				intervalExpression();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3876;
				castExpression();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3877;
				extractExpression();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 3878;
				floorExpression();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 3879;
				caseExpression();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 3880;
				whenExpression();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 3881;
				subQueryExpression();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 3882;
				function_();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 3883;
				tableOrColumn();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 3884;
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
	public PrecedenceUnaryOperatorContext precedenceUnaryOperator() {
		PrecedenceUnaryOperatorContext _localctx = new PrecedenceUnaryOperatorContext(Context, State);
		EnterRule(_localctx, 680, RULE_precedenceUnaryOperator);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3887;
			_la = TokenStream.LA(1);
			if ( !(((((_la - 350)) & ~0x3f) == 0 && ((1L << (_la - 350)) & ((1L << (350 - 350)) | (1L << (351 - 350)) | (1L << (356 - 350)))) != 0)) ) {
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
	public IsConditionContext isCondition() {
		IsConditionContext _localctx = new IsConditionContext(Context, State);
		EnterRule(_localctx, 682, RULE_isCondition);
		try {
			State = 3898;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,474,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3889;
				Match(64);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3890;
				Match(1);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3891;
				Match(2);
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3892;
				Match(7);
				State = 3893;
				Match(64);
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 3894;
				Match(7);
				State = 3895;
				Match(1);
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 3896;
				Match(7);
				State = 3897;
				Match(2);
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
	public PrecedenceBitwiseXorOperatorContext precedenceBitwiseXorOperator() {
		PrecedenceBitwiseXorOperatorContext _localctx = new PrecedenceBitwiseXorOperatorContext(Context, State);
		EnterRule(_localctx, 684, RULE_precedenceBitwiseXorOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3900;
			Match(359);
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
	public PrecedenceStarOperatorContext precedenceStarOperator() {
		PrecedenceStarOperatorContext _localctx = new PrecedenceStarOperatorContext(Context, State);
		EnterRule(_localctx, 686, RULE_precedenceStarOperator);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3902;
			_la = TokenStream.LA(1);
			if ( !(((((_la - 349)) & ~0x3f) == 0 && ((1L << (_la - 349)) & ((1L << (349 - 349)) | (1L << (352 - 349)) | (1L << (353 - 349)) | (1L << (354 - 349)))) != 0)) ) {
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
	public PrecedencePlusOperatorContext precedencePlusOperator() {
		PrecedencePlusOperatorContext _localctx = new PrecedencePlusOperatorContext(Context, State);
		EnterRule(_localctx, 688, RULE_precedencePlusOperator);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3904;
			_la = TokenStream.LA(1);
			if ( !(_la==350 || _la==351) ) {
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
	public PrecedenceConcatenateOperatorContext precedenceConcatenateOperator() {
		PrecedenceConcatenateOperatorContext _localctx = new PrecedenceConcatenateOperatorContext(Context, State);
		EnterRule(_localctx, 690, RULE_precedenceConcatenateOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3906;
			Match(358);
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
	public PrecedenceAmpersandOperatorContext precedenceAmpersandOperator() {
		PrecedenceAmpersandOperatorContext _localctx = new PrecedenceAmpersandOperatorContext(Context, State);
		EnterRule(_localctx, 692, RULE_precedenceAmpersandOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3908;
			Match(355);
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
	public PrecedenceBitwiseOrOperatorContext precedenceBitwiseOrOperator() {
		PrecedenceBitwiseOrOperatorContext _localctx = new PrecedenceBitwiseOrOperatorContext(Context, State);
		EnterRule(_localctx, 694, RULE_precedenceBitwiseOrOperator);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3910;
			Match(357);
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
