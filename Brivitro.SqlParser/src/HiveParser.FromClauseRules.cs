/*
 * Parses the FROM part of an SQL query with the ANTLR runtime, building one context node for each
 * grammar rule it enters. fromClause matches FROM and hands over to fromSource, which picks either
 * a UNIQUEJOIN list or a joinSource chain. joinSource links atomjoinSource and joinSourcePart
 * units with joinToken and an optional ON or USING condition, and most source forms may be
 * followed by lateralView clauses. All methods share the parser's Context, State and TokenStream:
 * each enters its rule, sets State before each match or sub-call, and exits in finally so the rule
 * stack stays balanced. Syntax errors are reported and recovered in place rather than thrown, so a
 * returned context may carry an exception.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	/// <summary>
	/// Matches one or more expressions separated by commas, so "a, b+1, c" gives three expression
	/// children. The loop uses one-token lookahead and keeps going while the next token is COMMA. A
	/// trailing comma therefore sends the next expression call into error reporting.
	/// </summary>
	[RuleVersion(0)]
	public ExpressionListContext expressionList() {
		ExpressionListContext _localctx = new ExpressionListContext(Context, State);
		EnterRule(_localctx, 538, RULE_expressionList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3224; expression(0);
			State = 3229;
			// Sync lets the error strategy flag or skip unexpected tokens at the loop entry before
			// the lookahead is read; every loop and decision point below repeats this pattern.
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 3225; Match(COMMA);
				State = 3226; expression(0);
				}
				}
				State = 3231;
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

	/// <summary>
	/// Matches identifier (COMMA identifier)*. Unlike expressionList, the loop asks the adaptive
	/// predictor (decision 388) whether to go round again. A comma is consumed only when the full
	/// prediction, which may look past it, says the list continues.
	/// </summary>
	[RuleVersion(0)]
	public AliasListContext aliasList() {
		AliasListContext _localctx = new AliasListContext(Context, State);
		EnterRule(_localctx, 540, RULE_aliasList);
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 3232; identifier();
			State = 3237;
			ErrorHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(TokenStream,388,Context);
			// Alternative 2 means leave the loop, and INVALID_ALT_NUMBER ends it too, so the list
			// stops after the last identifier consumed.
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					{
					State = 3233; Match(COMMA);
					State = 3234; identifier();
					}
					}
				}
				State = 3239;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,388,Context);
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

	/// <summary>
	/// FROM keyword followed by exactly one fromSource. Nothing here is optional, so a missing FROM
	/// is reported by Match and handled by recovery.
	/// </summary>
	[RuleVersion(0)]
	public FromClauseContext fromClause() {
		FromClauseContext _localctx = new FromClauseContext(Context, State);
		EnterRule(_localctx, 542, RULE_fromClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3240; Match(KW_FROM);
			State = 3241; fromSource();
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

	/// <summary>
	/// Chooses on a single token of lookahead. KW_UNIQUEJOIN starts the unique-join form, and the
	/// long case list holds the tokens that can begin a joinSource.
	/// </summary>
	[RuleVersion(0)]
	public FromSourceContext fromSource() {
		FromSourceContext _localctx = new FromSourceContext(Context, State);
		EnterRule(_localctx, 544, RULE_fromSource);
		int _la;
		try {
			State = 3252;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case KW_UNIQUEJOIN:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3243; uniqueJoinToken();
				State = 3244; uniqueJoinSource();
				State = 3247;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The do-while runs its body before testing, so the unique-join form needs at
				// least two sources: one before the loop and one after each COMMA. "UNIQUEJOIN s1,
				// s2" yields two uniqueJoinSource children, and a lone source fails at
				// Match(COMMA).
				do {
					{
					{
					State = 3245; Match(COMMA);
					State = 3246; uniqueJoinSource();
					}
					}
					State = 3249;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				} while ( _la==COMMA );
				}
				break;
			case 12:
			case 13:
			case 14:
			case 15:
			case 26:
			case 36:
			case KW_VALUES:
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
			case 51:
			case 52:
			case 53:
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
			case KW_BUCKET:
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
			case KW_VIEW:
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
			case KW_SEMI:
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
			case LPAREN:
			case 368:
				// Every token in the case list above leads here, and joinSource does the rest of
				// the work.
				EnterOuterAlt(_localctx, 2);
				{
				State = 3251; joinSource();
				}
				break;
			// Any other first token raises NoViableAltException, which the catch below records on
			// the context and reports.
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

	/// <summary>
	/// One unit of a join chain, with prediction (decision 395) choosing among five forms. The
	/// first four are a table, a virtual table, a subquery or a partitioned table function, each
	/// followed by zero or more lateralView clauses. The fifth is a joinSource in parentheses,
	/// which recurses back through joinSource.
	/// </summary>
	[RuleVersion(0)]
	public AtomjoinSourceContext atomjoinSource() {
		AtomjoinSourceContext _localctx = new AtomjoinSourceContext(Context, State);
		EnterRule(_localctx, 546, RULE_atomjoinSource);
		int _la;
		try {
			int _alt;
			State = 3286;
			ErrorHandler.Sync(this);
			// Prediction is used instead of a token switch, so the chosen form may depend on
			// tokens past the first.
			switch ( Interpreter.AdaptivePredict(TokenStream,395,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3254; tableSource();
				State = 3258;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,391,Context);
				// Lateral-view loop: prediction 391 returns 1 to parse another lateralView and 2
				// to stop. The next three alternatives repeat this with decisions 392, 393 and
				// 394.
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 3255; lateralView();
						}
						} 
					}
					State = 3260;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,391,Context);
				}
				}
				break;

			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3261; virtualTableSource();
				State = 3265;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,392,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 3262; lateralView();
						}
						} 
					}
					State = 3267;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,392,Context);
				}
				}
				break;

			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3268; subQuerySource();
				State = 3272;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,393,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 3269; lateralView();
						}
						} 
					}
					State = 3274;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,393,Context);
				}
				}
				break;

			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3275; partitionedTableFunction();
				State = 3279;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,394,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 3276; lateralView();
						}
						} 
					}
					State = 3281;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,394,Context);
				}
				}
				break;

			// Parentheses let a whole join chain act as one unit, e.g. "(a JOIN b ON c)" is parsed
			// by joinSource and closed by RPAREN. This form has no trailing lateralView loop.
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 3282; Match(LPAREN);
				State = 3283; joinSource();
				State = 3284; Match(RPAREN);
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

	/// <summary>
	/// Builds a left-to-right chain. atomjoinSource comes first; then, for each join keyword or
	/// comma, one joinToken, one joinSourcePart and an optional condition follow. Right-hand parts
	/// always come from joinSourcePart, so only the leftmost unit can use the parenthesized-join
	/// form.
	/// </summary>
	[RuleVersion(0)]
	public JoinSourceContext joinSource() {
		JoinSourceContext _localctx = new JoinSourceContext(Context, State);
		EnterRule(_localctx, 548, RULE_joinSource);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3288; atomjoinSource();
			State = 3299;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The mask covers JOIN, LEFT, RIGHT and FULL. (_la & ~0x3f) == 0 keeps _la within 0–63
			// before shifting, because C# masks a long shift count to six bits: for _la = 70, 1L
			// << 70 equals 1L << 6 and could match the wrong bit. CROSS, INNER and COMMA are
			// tested by equality.
			while ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << KW_JOIN) | (1L << KW_LEFT) | (1L << KW_RIGHT) | (1L << KW_FULL))) != 0) || _la==KW_CROSS || _la==KW_INNER || _la==COMMA) {
				{
				{
				State = 3289; joinToken();
				State = 3290; joinSourcePart();
				State = 3295;
				ErrorHandler.Sync(this);
				// The condition is optional. ON takes an expression and USING takes a
				// parenthesized column list. Any other token hits default and ends the step with
				// no condition, as in "a, b" or "a CROSS JOIN b".
				switch (TokenStream.LA(1)) {
				case KW_ON:
					{
					State = 3291; Match(KW_ON);
					State = 3292; expression(0);
					}
					break;
				case KW_USING:
					{
					State = 3293; Match(KW_USING);
					State = 3294; columnParenthesesList();
					}
					break;
				default:
					break;
				}
				}
				}
				State = 3301;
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

	/// <summary>
	/// Right-hand side of one join step. It offers the same four source forms as alternatives 1–4
	/// of atomjoinSource, chosen by prediction 398, then zero or more lateralView clauses through
	/// prediction 399. It has no parenthesized-join form.
	/// </summary>
	[RuleVersion(0)]
	public JoinSourcePartContext joinSourcePart() {
		JoinSourcePartContext _localctx = new JoinSourcePartContext(Context, State);
		EnterRule(_localctx, 550, RULE_joinSourcePart);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 3306;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,398,Context) ) {
			case 1:
				{
				State = 3302; tableSource();
				}
				break;

			case 2:
				{
				State = 3303; virtualTableSource();
				}
				break;

			case 3:
				{
				State = 3304; subQuerySource();
				}
				break;

			case 4:
				{
				State = 3305; partitionedTableFunction();
				}
				break;
			}
			State = 3311;
			ErrorHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(TokenStream,399,Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					{
					State = 3308; lateralView();
					}
					} 
				}
				State = 3313;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,399,Context);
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

	/// <summary>
	/// One entry of a UNIQUEJOIN list: an optional PRESERVE keyword, then uniqueJoinTableSource,
	/// then uniqueJoinExpr, in that order.
	/// </summary>
	[RuleVersion(0)]
	public UniqueJoinSourceContext uniqueJoinSource() {
		UniqueJoinSourceContext _localctx = new UniqueJoinSourceContext(Context, State);
		EnterRule(_localctx, 552, RULE_uniqueJoinSource);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3315;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// PRESERVE is decided on the next token alone; when it is absent, parsing starts
			// straight at the table source.
			if (_la==KW_PRESERVE) {
				{
				State = 3314; Match(KW_PRESERVE);
				}
			}

			State = 3317; uniqueJoinTableSource();
			State = 3318; uniqueJoinExpr();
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

	/// <summary>
	/// LPAREN expressionList RPAREN, so at least one expression is required inside. "()" fails
	/// inside expression and goes through recovery.
	/// </summary>
	[RuleVersion(0)]
	public UniqueJoinExprContext uniqueJoinExpr() {
		UniqueJoinExprContext _localctx = new UniqueJoinExprContext(Context, State);
		EnterRule(_localctx, 554, RULE_uniqueJoinExpr);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3320; Match(LPAREN);
			State = 3321; expressionList();
			State = 3322; Match(RPAREN);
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

	/// <summary>
	/// Matches the KW_UNIQUEJOIN token alone and gives it its own node; fromSource calls this
	/// before the first uniqueJoinSource.
	/// </summary>
	[RuleVersion(0)]
	public UniqueJoinTokenContext uniqueJoinToken() {
		UniqueJoinTokenContext _localctx = new UniqueJoinTokenContext(Context, State);
		EnterRule(_localctx, 556, RULE_uniqueJoinToken);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3324; Match(KW_UNIQUEJOIN);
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

	/// <summary>
	/// Covers eight join spellings: JOIN, INNER JOIN, a bare COMMA, CROSS JOIN, LEFT, RIGHT or FULL
	/// each with an optional OUTER before JOIN, and LEFT SEMI JOIN.
	/// </summary>
	[RuleVersion(0)]
	public JoinTokenContext joinToken() {
		JoinTokenContext _localctx = new JoinTokenContext(Context, State);
		EnterRule(_localctx, 558, RULE_joinToken);
		int _la;
		try {
			State = 3350;
			ErrorHandler.Sync(this);
			// Prediction (decision 404) is needed because alternatives 5 and 8 both begin with
			// KW_LEFT. Only the second token, OUTER or JOIN versus SEMI, tells them apart.
			switch ( Interpreter.AdaptivePredict(TokenStream,404,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3326; Match(KW_JOIN);
				}
				break;

			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3327; Match(KW_INNER);
				State = 3328; Match(KW_JOIN);
				}
				break;

			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3329; Match(COMMA);
				}
				break;

			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 3330; Match(KW_CROSS);
				State = 3331; Match(KW_JOIN);
				}
				break;

			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 3332; Match(KW_LEFT);
				State = 3334;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// OUTER is optional, so "LEFT JOIN" and "LEFT OUTER JOIN" both take alternative 5
				// and differ only by this one child token.
				if (_la==KW_OUTER) {
					{
					State = 3333; Match(KW_OUTER);
					}
				}

				State = 3336; Match(KW_JOIN);
				}
				break;

			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 3337; Match(KW_RIGHT);
				State = 3339;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_OUTER) {
					{
					State = 3338; Match(KW_OUTER);
					}
				}

				State = 3341; Match(KW_JOIN);
				}
				break;

			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 3342; Match(KW_FULL);
				State = 3344;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_OUTER) {
					{
					State = 3343; Match(KW_OUTER);
					}
				}

				State = 3346; Match(KW_JOIN);
				}
				break;

			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 3347; Match(KW_LEFT);
				State = 3348; Match(KW_SEMI);
				State = 3349; Match(KW_JOIN);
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

	/// <summary>
	/// Prediction 414 chooses among three forms. The first is LATERAL VIEW OUTER with a function
	/// and alias. The second is LATERAL VIEW with a function and alias, optionally after a comma.
	/// The third is LATERAL VALUES(...) with an optional AS, an alias and an optional parenthesized
	/// column list, also optionally after a comma.
	/// </summary>
	[RuleVersion(0)]
	public LateralViewContext lateralView() {
		LateralViewContext _localctx = new LateralViewContext(Context, State);
		EnterRule(_localctx, 560, RULE_lateralView);
		int _la;
		try {
			int _alt;
			State = 3411;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,414,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				// The first form takes no leading comma and requires OUTER as its third token,
				// which is what separates it from the second form when no comma precedes.
				State = 3352; Match(KW_LATERAL);
				State = 3353; Match(KW_VIEW);
				State = 3354; Match(KW_OUTER);
				State = 3355; function_();
				State = 3356; tableAlias();
				State = 3366;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The AS list is optional; without AS this view ends after tableAlias.
				if (_la==KW_AS) {
					{
					State = 3357; Match(KW_AS);
					State = 3358; identifier();
					State = 3363;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,405,Context);
					// The identifier list after AS uses prediction 405 rather than a COMMA test,
					// because forms 2 and 3 may begin with a comma. In "t AS k, v, LATERAL VIEW
					// ..." the second comma must be left for the next lateralView.
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
						if ( _alt==1 ) {
							{
							{
							State = 3359; Match(COMMA);
							State = 3360; identifier();
							}
							} 
						}
						State = 3365;
						ErrorHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(TokenStream,405,Context);
					}
					}
				}

				}
				break;

			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3369;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 3368; Match(COMMA);
					}
				}

				State = 3371; Match(KW_LATERAL);
				State = 3372; Match(KW_VIEW);
				State = 3373; function_();
				State = 3374; tableAlias();
				State = 3384;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_AS) {
					{
					State = 3375; Match(KW_AS);
					State = 3376; identifier();
					State = 3381;
					ErrorHandler.Sync(this);
					// Same reasoning as the first form's AS list, using decision 408.
					_alt = Interpreter.AdaptivePredict(TokenStream,408,Context);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
						if ( _alt==1 ) {
							{
							{
							State = 3377; Match(COMMA);
							State = 3378; identifier();
							}
							} 
						}
						State = 3383;
						ErrorHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(TokenStream,408,Context);
					}
					}
				}

				}
				break;

			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 3387;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 3386; Match(COMMA);
					}
				}

				State = 3389; Match(KW_LATERAL);
				State = 3390; Match(KW_VALUES);
				State = 3391; Match(LPAREN);
				State = 3392; valuesClause();
				State = 3393; Match(RPAREN);
				State = 3395;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// AS is optional in the VALUES form, so "LATERAL VALUES(...) t" and "LATERAL
				// VALUES(...) AS t" both parse.
				if (_la==KW_AS) {
					{
					State = 3394; Match(KW_AS);
					}
				}

				State = 3397; tableAlias();
				State = 3409;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// This column list is closed by RPAREN, so a plain COMMA test is enough and no
				// prediction is used.
				if (_la==LPAREN) {
					{
					State = 3398; Match(LPAREN);
					State = 3399; identifier();
					State = 3404;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					while (_la==COMMA) {
						{
						{
						State = 3400; Match(COMMA);
						State = 3401; identifier();
						}
						}
						State = 3406;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					}
					State = 3407; Match(RPAREN);
					}
				}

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

	/// <summary>
	/// The alias is a single identifier wrapped in its own node, so callers can find it apart from
	/// other identifiers.
	/// </summary>
	[RuleVersion(0)]
	public TableAliasContext tableAlias() {
		TableAliasContext _localctx = new TableAliasContext(Context, State);
		EnterRule(_localctx, 562, RULE_tableAlias);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3413; identifier();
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

	/// <summary>
	/// Matches TABLESAMPLE(BUCKET x OUT OF y [ON expr, ...]). "TABLESAMPLE(BUCKET 3 OUT OF 16 ON
	/// id)" gives two Number tokens and one expression. Both numbers are matched as tokens only,
	/// and nothing here relates one to the other.
	/// </summary>
	[RuleVersion(0)]
	public TableBucketSampleContext tableBucketSample() {
		TableBucketSampleContext _localctx = new TableBucketSampleContext(Context, State);
		EnterRule(_localctx, 564, RULE_tableBucketSample);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3415; Match(KW_TABLESAMPLE);
			State = 3416; Match(LPAREN);
			State = 3417; Match(KW_BUCKET);
			State = 3418; Match(Number);
			State = 3419; Match(KW_OUT);
			State = 3420; Match(KW_OF);
			State = 3421; Match(Number);
			State = 3431;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The ON list is optional. Its comma loop uses one-token lookahead because RPAREN
			// always closes it.
			if (_la==KW_ON) {
				{
				State = 3422; Match(KW_ON);
				State = 3423; expression(0);
				State = 3428;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 3424; Match(COMMA);
					State = 3425; expression(0);
					}
					}
					State = 3430;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
			}

			State = 3433; Match(RPAREN);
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
