using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using IToken = Antlr4.Runtime.IToken;


[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	[RuleVersion(0)]
	public GroupingSetExpressionContext groupingSetExpression() {
		GroupingSetExpressionContext _localctx = new GroupingSetExpressionContext(Context, State);
		EnterRule(_localctx, 608, RULE_groupingSetExpression);
		try {
			State = 3628;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,446,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3626; groupingSetExpressionMultiple();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3627; groupingExpressionSingle();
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
	public GroupingSetExpressionMultipleContext groupingSetExpressionMultiple() {
		GroupingSetExpressionMultipleContext _localctx = new GroupingSetExpressionMultipleContext(Context, State);
		EnterRule(_localctx, 610, RULE_groupingSetExpressionMultiple);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3630; Match(LPAREN);
			State = 3632;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 8879127934246386822L) != 0) || ((((_la - 64)) & ~0x3f) == 0 && ((1L << (_la - 64)) & -14365894904623L) != 0) || ((((_la - 129)) & ~0x3f) == 0 && ((1L << (_la - 129)) & -439611394830142863L) != 0) || ((((_la - 193)) & ~0x3f) == 0 && ((1L << (_la - 193)) & -227941784928606533L) != 0) || ((((_la - 257)) & ~0x3f) == 0 && ((1L << (_la - 257)) & -18158059782249L) != 0) || ((((_la - 321)) & ~0x3f) == 0 && ((1L << (_la - 321)) & 802679458660863L) != 0)) {
				{
				State = 3631; expression(0);
				}
			}

			State = 3638;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 3634; Match(COMMA);
				State = 3635; expression(0);
				}
				}
				State = 3640;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 3641; Match(RPAREN);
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
	public GroupingExpressionSingleContext groupingExpressionSingle() {
		GroupingExpressionSingleContext _localctx = new GroupingExpressionSingleContext(Context, State);
		EnterRule(_localctx, 612, RULE_groupingExpressionSingle);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3643; expression(0);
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
	public HavingClauseContext havingClause() {
		HavingClauseContext _localctx = new HavingClauseContext(Context, State);
		EnterRule(_localctx, 614, RULE_havingClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3645; Match(HAVING);
			State = 3646; havingCondition();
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
	public HavingConditionContext havingCondition() {
		HavingConditionContext _localctx = new HavingConditionContext(Context, State);
		EnterRule(_localctx, 616, RULE_havingCondition);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3648; expression(0);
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
	public ExpressionsInParenthesisContext expressionsInParenthesis() {
		ExpressionsInParenthesisContext _localctx = new ExpressionsInParenthesisContext(Context, State);
		EnterRule(_localctx, 618, RULE_expressionsInParenthesis);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3650; Match(LPAREN);
			State = 3651; expressionsNotInParenthesis();
			State = 3652; Match(RPAREN);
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
	public ExpressionsNotInParenthesisContext expressionsNotInParenthesis() {
		ExpressionsNotInParenthesisContext _localctx = new ExpressionsNotInParenthesisContext(Context, State);
		EnterRule(_localctx, 620, RULE_expressionsNotInParenthesis);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3654; expression(0);
			State = 3656;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==COMMA) {
				{
				State = 3655; expressionPart();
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
	public ExpressionPartContext expressionPart() {
		ExpressionPartContext _localctx = new ExpressionPartContext(Context, State);
		EnterRule(_localctx, 622, RULE_expressionPart);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3660;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				{
				State = 3658; Match(COMMA);
				State = 3659; expression(0);
				}
				}
				State = 3662;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==COMMA );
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
	public ExpressionsContext expressions() {
		ExpressionsContext _localctx = new ExpressionsContext(Context, State);
		EnterRule(_localctx, 624, RULE_expressions);
		try {
			State = 3666;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,451,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3664; expressionsInParenthesis();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3665; expressionsNotInParenthesis();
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
	public ColumnRefOrderInParenthesisContext columnRefOrderInParenthesis() {
		ColumnRefOrderInParenthesisContext _localctx = new ColumnRefOrderInParenthesisContext(Context, State);
		EnterRule(_localctx, 626, RULE_columnRefOrderInParenthesis);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3668; Match(LPAREN);
			State = 3669; columnRefOrder();
			State = 3674;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 3670; Match(COMMA);
				State = 3671; columnRefOrder();
				}
				}
				State = 3676;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 3677; Match(RPAREN);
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
	public ColumnRefOrderNotInParenthesisContext columnRefOrderNotInParenthesis() {
		ColumnRefOrderNotInParenthesisContext _localctx = new ColumnRefOrderNotInParenthesisContext(Context, State);
		EnterRule(_localctx, 628, RULE_columnRefOrderNotInParenthesis);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3679; columnRefOrder();
			State = 3684;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 3680; Match(COMMA);
				State = 3681; columnRefOrder();
				}
				}
				State = 3686;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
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
	public OrderByClauseContext orderByClause() {
		OrderByClauseContext _localctx = new OrderByClauseContext(Context, State);
		EnterRule(_localctx, 630, RULE_orderByClause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3687; Match(ORDER);
			State = 3688; Match(BY);
			State = 3689; columnRefOrder();
			State = 3694;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 3690; Match(COMMA);
				State = 3691; columnRefOrder();
				}
				}
				State = 3696;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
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
	public ClusterByClauseContext clusterByClause() {
		ClusterByClauseContext _localctx = new ClusterByClauseContext(Context, State);
		EnterRule(_localctx, 632, RULE_clusterByClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3697; Match(CLUSTER);
			State = 3698; Match(BY);
			State = 3699; expressions();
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
	public PartitionByClauseContext partitionByClause() {
		PartitionByClauseContext _localctx = new PartitionByClauseContext(Context, State);
		EnterRule(_localctx, 634, RULE_partitionByClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3701; Match(PARTITION);
			State = 3702; Match(BY);
			State = 3703; expressions();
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
	public DistributeByClauseContext distributeByClause() {
		DistributeByClauseContext _localctx = new DistributeByClauseContext(Context, State);
		EnterRule(_localctx, 636, RULE_distributeByClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3705; Match(DISTRIBUTE);
			State = 3706; Match(BY);
			State = 3707; expressions();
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
	public SortByClauseContext sortByClause() {
		SortByClauseContext _localctx = new SortByClauseContext(Context, State);
		EnterRule(_localctx, 638, RULE_sortByClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3709; Match(SORT);
			State = 3710; Match(BY);
			State = 3713;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,455,Context) ) {
			case 1:
				{
				State = 3711; columnRefOrderInParenthesis();
				}
				break;
			case 2:
				{
				State = 3712; columnRefOrderNotInParenthesis();
				}
				break;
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
	public Function_Context function_() {
		Function_Context _localctx = new Function_Context(Context, State);
		EnterRule(_localctx, 640, RULE_function_);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3715; functionName();
			State = 3716; Match(LPAREN);
			State = 3731;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,459,Context) ) {
			case 1:
				{
				State = 3717; Match(STAR);
				}
				break;
			case 2:
				{
				State = 3719;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==DISTINCT || _la==ALL) {
					{
					State = 3718;
					_la = TokenStream.LA(1);
					if ( !(_la==DISTINCT || _la==ALL) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
				}

				State = 3729;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 8879127934246386822L) != 0) || ((((_la - 64)) & ~0x3f) == 0 && ((1L << (_la - 64)) & -14365894904623L) != 0) || ((((_la - 129)) & ~0x3f) == 0 && ((1L << (_la - 129)) & -439611394830142863L) != 0) || ((((_la - 193)) & ~0x3f) == 0 && ((1L << (_la - 193)) & -227941784928606533L) != 0) || ((((_la - 257)) & ~0x3f) == 0 && ((1L << (_la - 257)) & -18158059782249L) != 0) || ((((_la - 321)) & ~0x3f) == 0 && ((1L << (_la - 321)) & 802681606144511L) != 0)) {
					{
					State = 3721; selectExpression();
					State = 3726;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					while (_la==COMMA) {
						{
						{
						State = 3722; Match(COMMA);
						State = 3723; selectExpression();
						}
						}
						State = 3728;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					}
					}
				}

				}
				break;
			}
			State = 3733; Match(RPAREN);
			State = 3736;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,460,Context) ) {
			case 1:
				{
				State = 3734; Match(OVER);
				State = 3735; window_specification();
				}
				break;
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
	public FunctionNameContext functionName() {
		FunctionNameContext _localctx = new FunctionNameContext(Context, State);
		EnterRule(_localctx, 642, RULE_functionName);
		try {
			State = 3740;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 12:
			case 13:
			case 14:
			case 15:
			case 26:
			case 36:
			case 38:
			case 39:
			case 40:
			case 41:
			case 42:
			case 43:
			case 44:
			case 45:
			case 46:
			case 47:
			case CLUSTER:
			case DISTRIBUTE:
			case SORT:
			case 56:
			case 57:
			case 59:
			case 60:
			case 61:
			case 62:
			case 68:
			case 70:
			case 71:
			case 74:
			case 76:
			case 78:
			case 86:
			case 90:
			case 93:
			case 97:
			case 99:
			case 101:
			case 102:
			case 103:
			case 105:
			case 108:
			case 109:
			case 110:
			case 111:
			case 112:
			case 113:
			case 114:
			case 115:
			case 116:
			case 117:
			case 118:
			case 119:
			case 120:
			case 121:
			case 122:
			case 123:
			case 124:
			case 125:
			case 126:
			case 127:
			case 129:
			case 134:
			case 135:
			case 138:
			case 141:
			case 142:
			case 143:
			case 145:
			case 146:
			case 147:
			case 148:
			case 150:
			case 151:
			case 152:
			case 153:
			case 154:
			case 156:
			case 157:
			case 158:
			case 159:
			case 160:
			case 161:
			case 167:
			case 168:
			case 169:
			case 170:
			case 171:
			case 172:
			case 174:
			case 178:
			case 179:
			case 182:
			case 183:
			case 184:
			case 185:
			case 188:
			case 189:
			case 190:
			case 191:
			case 192:
			case 193:
			case 194:
			case 196:
			case 197:
			case 198:
			case 200:
			case 202:
			case 203:
			case 208:
			case 211:
			case 212:
			case 213:
			case 215:
			case 216:
			case 217:
			case 218:
			case 219:
			case 220:
			case 221:
			case 222:
			case 223:
			case 225:
			case 226:
			case 227:
			case 230:
			case 243:
			case 245:
			case 247:
			case 248:
			case 251:
			case 252:
			case 253:
			case 254:
			case 255:
			case 256:
			case 257:
			case 258:
			case 259:
			case 261:
			case 264:
			case 265:
			case 266:
			case 267:
			case 268:
			case 269:
			case 270:
			case 271:
			case 272:
			case 273:
			case 274:
			case 276:
			case 279:
			case 281:
			case 282:
			case 283:
			case 284:
			case 285:
			case 286:
			case 291:
			case 292:
			case 293:
			case 294:
			case 295:
			case 297:
			case 298:
			case 302:
			case 303:
			case 304:
			case 305:
			case 306:
			case 307:
			case 308:
			case 309:
			case 310:
			case 311:
			case 312:
			case 313:
			case 314:
			case 315:
			case 316:
			case 317:
			case 318:
			case 319:
			case 320:
			case 321:
			case 322:
			case 323:
			case 324:
			case 325:
			case 326:
			case 327:
			case 328:
			case 329:
			case 368:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3738; functionIdentifier();
				}
				break;
			case 10:
			case 77:
			case 79:
			case 80:
			case 81:
			case 82:
			case 83:
			case 85:
			case 87:
			case 96:
			case 98:
			case 206:
			case 237:
			case 238:
			case 242:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3739; sql11ReservedKeywordsUsedAsFunctionName();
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
	public CastExpressionContext castExpression() {
		CastExpressionContext _localctx = new CastExpressionContext(Context, State);
		EnterRule(_localctx, 644, RULE_castExpression);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3742; Match(CAST);
			State = 3743; Match(LPAREN);
			State = 3744; expression(0);
			State = 3745; Match(AS);
			State = 3746; primitiveType();
			State = 3747; Match(RPAREN);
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
	public CaseExpressionContext caseExpression() {
		CaseExpressionContext _localctx = new CaseExpressionContext(Context, State);
		EnterRule(_localctx, 646, RULE_caseExpression);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3749; Match(CASE);
			State = 3750; expression(0);
			State = 3756;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				{
				State = 3751; Match(WHEN);
				State = 3752; expression(0);
				State = 3753; Match(THEN);
				State = 3754; expression(0);
				}
				}
				State = 3758;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==WHEN );
			State = 3762;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ELSE) {
				{
				State = 3760; Match(ELSE);
				State = 3761; expression(0);
				}
			}

			State = 3764; Match(END);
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
	public WhenExpressionContext whenExpression() {
		WhenExpressionContext _localctx = new WhenExpressionContext(Context, State);
		EnterRule(_localctx, 648, RULE_whenExpression);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3766; Match(CASE);
			State = 3772;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				{
				State = 3767; Match(WHEN);
				State = 3768; expression(0);
				State = 3769; Match(THEN);
				State = 3770; expression(0);
				}
				}
				State = 3774;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==WHEN );
			State = 3778;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ELSE) {
				{
				State = 3776; Match(ELSE);
				State = 3777; expression(0);
				}
			}

			State = 3780; Match(END);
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
