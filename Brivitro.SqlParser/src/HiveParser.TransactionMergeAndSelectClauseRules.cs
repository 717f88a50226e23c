using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	[RuleVersion(0)]
	public TransactionAccessModeContext transactionAccessMode() {
		TransactionAccessModeContext _localctx = new TransactionAccessModeContext(Context, State);
		EnterRule(_localctx, 476, RULE_transactionAccessMode);
		try {
			State = 2934;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,336,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2930; Match(READ);
				State = 2931; Match(ONLY);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2932; Match(READ);
				State = 2933; Match(WRITE);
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
	public IsolationLevelContext isolationLevel() {
		IsolationLevelContext _localctx = new IsolationLevelContext(Context, State);
		EnterRule(_localctx, 478, RULE_isolationLevel);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2936; Match(ISOLATION);
			State = 2937; Match(LEVEL);
			State = 2938; levelOfIsolation();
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
	public LevelOfIsolationContext levelOfIsolation() {
		LevelOfIsolationContext _localctx = new LevelOfIsolationContext(Context, State);
		EnterRule(_localctx, 480, RULE_levelOfIsolation);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2940; Match(SNAPSHOT);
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
	public CommitStatementContext commitStatement() {
		CommitStatementContext _localctx = new CommitStatementContext(Context, State);
		EnterRule(_localctx, 482, RULE_commitStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2942; Match(COMMIT);
			State = 2944;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==WORK) {
				{
				State = 2943; Match(WORK);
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
	public RollbackStatementContext rollbackStatement() {
		RollbackStatementContext _localctx = new RollbackStatementContext(Context, State);
		EnterRule(_localctx, 484, RULE_rollbackStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2946; Match(ROLLBACK);
			State = 2948;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==WORK) {
				{
				State = 2947; Match(WORK);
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
	public SetAutoCommitStatementContext setAutoCommitStatement() {
		SetAutoCommitStatementContext _localctx = new SetAutoCommitStatementContext(Context, State);
		EnterRule(_localctx, 486, RULE_setAutoCommitStatement);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2950; Match(SET);
			State = 2951; Match(AUTOCOMMIT);
			State = 2952; booleanValueTok();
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
	public AbortTransactionStatementContext abortTransactionStatement() {
		AbortTransactionStatementContext _localctx = new AbortTransactionStatementContext(Context, State);
		EnterRule(_localctx, 488, RULE_abortTransactionStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2954; Match(ABORT);
			State = 2955; Match(TRANSACTIONS);
			State = 2957;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				{
				State = 2956; Match(Number);
				}
				}
				State = 2959;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==Number );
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
	public MergeStatementContext mergeStatement() {
		MergeStatementContext _localctx = new MergeStatementContext(Context, State);
		EnterRule(_localctx, 490, RULE_mergeStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2961; Match(MERGE);
			State = 2962; Match(INTO);
			State = 2963; tableName();
			State = 2968;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 8879127934250577920L) != 0) || ((((_la - 68)) & ~0x3f) == 0 && ((1L << (_la - 68)) & 3458763614599775565L) != 0) || ((((_la - 134)) & ~0x3f) == 0 && ((1L << (_la - 134)) & -2319580865570571373L) != 0) || ((((_la - 198)) & ~0x3f) == 0 && ((1L << (_la - 198)) & -4618828440659893195L) != 0) || ((((_la - 264)) & ~0x3f) == 0 && ((1L << (_la - 264)) & -244939057153L) != 0) || ((((_la - 328)) & ~0x3f) == 0 && ((1L << (_la - 328)) & 1099511627779L) != 0)) {
				{
				State = 2965;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==AS) {
					{
					State = 2964; Match(AS);
					}
				}

				State = 2967; identifier();
				}
			}

			State = 2970; Match(USING);
			State = 2971; joinSourcePart();
			State = 2972; Match(ON);
			State = 2973; expression(0);
			State = 2974; whenClauses();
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
	public WhenClausesContext whenClauses() {
		WhenClausesContext _localctx = new WhenClausesContext(Context, State);
		EnterRule(_localctx, 492, RULE_whenClauses);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 2980;
			ErrorHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(TokenStream,343,Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					State = 2978;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,342,Context) ) {
					case 1:
						{
						State = 2976; whenMatchedAndClause();
						}
						break;
					case 2:
						{
						State = 2977; whenMatchedThenClause();
						}
						break;
					}
					}
				}
				State = 2982;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,343,Context);
			}
			State = 2984;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==WHEN) {
				{
				State = 2983; whenNotMatchedClause();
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
	public WhenNotMatchedClauseContext whenNotMatchedClause() {
		WhenNotMatchedClauseContext _localctx = new WhenNotMatchedClauseContext(Context, State);
		EnterRule(_localctx, 494, RULE_whenNotMatchedClause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2986; Match(WHEN);
			State = 2987; Match(NOT);
			State = 2988; Match(MATCHED);
			State = 2991;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AND) {
				{
				State = 2989; Match(AND);
				State = 2990; expression(0);
				}
			}

			State = 2993; Match(THEN);
			State = 2994; Match(INSERT);
			State = 2995; Match(VALUES);
			State = 2996; valueRowConstructor();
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
	public WhenMatchedAndClauseContext whenMatchedAndClause() {
		WhenMatchedAndClauseContext _localctx = new WhenMatchedAndClauseContext(Context, State);
		EnterRule(_localctx, 496, RULE_whenMatchedAndClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2998; Match(WHEN);
			State = 2999; Match(MATCHED);
			State = 3000; Match(AND);
			State = 3001; expression(0);
			State = 3002; Match(THEN);
			State = 3003; updateOrDelete();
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
	public WhenMatchedThenClauseContext whenMatchedThenClause() {
		WhenMatchedThenClauseContext _localctx = new WhenMatchedThenClauseContext(Context, State);
		EnterRule(_localctx, 498, RULE_whenMatchedThenClause);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3005; Match(WHEN);
			State = 3006; Match(MATCHED);
			State = 3007; Match(THEN);
			State = 3008; updateOrDelete();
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
	public UpdateOrDeleteContext updateOrDelete() {
		UpdateOrDeleteContext _localctx = new UpdateOrDeleteContext(Context, State);
		EnterRule(_localctx, 500, RULE_updateOrDelete);
		try {
			State = 3013;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case UPDATE:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3010; Match(UPDATE);
				State = 3011; setColumnsClause();
				}
				break;
			case DELETE:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3012; Match(DELETE);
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
	public KillQueryStatementContext killQueryStatement() {
		KillQueryStatementContext _localctx = new KillQueryStatementContext(Context, State);
		EnterRule(_localctx, 502, RULE_killQueryStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3015; Match(KILL);
			State = 3016; Match(QUERY);
			State = 3018;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				{
				State = 3017; Match(StringLiteral);
				}
				}
				State = 3020;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==StringLiteral );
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
	public SelectClauseContext selectClause() {
		SelectClauseContext _localctx = new SelectClauseContext(Context, State);
		EnterRule(_localctx, 504, RULE_selectClause);
		int _la;
		try {
			State = 3035;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case SELECT:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3022; Match(SELECT);
				State = 3024;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==KW_ALL) {
					{
					State = 3023; Match(KW_ALL);
					}
				}

				State = 3032;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 1:
				case 2:
				case ALL:
				case NOT:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case DISTINCT:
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
				case 51:
				case 52:
				case 53:
				case 56:
				case 57:
				case 59:
				case 60:
				case 61:
				case 62:
				case 64:
				case 68:
				case 70:
				case 71:
				case 74:
				case 76:
				case 77:
				case 78:
				case 79:
				case 80:
				case 81:
				case 82:
				case 83:
				case 85:
				case 86:
				case 87:
				case 88:
				case 90:
				case 91:
				case 93:
				case 96:
				case 97:
				case MAP:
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
				case KILL:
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
				case 133:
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
				case 162:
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
				case READ:
				case 200:
				case 202:
				case 203:
				case 206:
				case 208:
				case RECORDREADER:
				case RECORDWRITER:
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
				case 237:
				case 238:
				case 242:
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
				case TRANSACTIONS:
				case 259:
				case 261:
				case 264:
				case 265:
				case QUERY:
				case 267:
				case 268:
				case 269:
				case 270:
				case 271:
				case 272:
				case 273:
				case 274:
				case 276:
				case WORK:
				case WRITE:
				case ISOLATION:
				case LEVEL:
				case SNAPSHOT:
				case AUTOCOMMIT:
				case 286:
				case 291:
				case 292:
				case 293:
				case 294:
				case 295:
				case 297:
				case ABORT:
				case 299:
				case 300:
				case MATCHED:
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
				case 350:
				case 351:
				case 352:
				case 356:
				case StringLiteral:
				case 364:
				case 365:
				case Number:
				case 368:
				case 370:
					{
					State = 3027;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==ALL || _la==DISTINCT) {
						{
						State = 3026;
						_la = TokenStream.LA(1);
						if ( !(_la==ALL || _la==DISTINCT) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
							Consume();
						}
						}
					}

					State = 3029; selectList();
					}
					break;
				case TRANSFORM:
					{
					State = 3030; Match(TRANSFORM);
					State = 3031; selectTrfmClause();
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case MAP:
			case REDUCE:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3034; trfmClause();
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
	public SelectListContext selectList() {
		SelectListContext _localctx = new SelectListContext(Context, State);
		EnterRule(_localctx, 506, RULE_selectList);
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 3037; selectItem();
			State = 3042;
			ErrorHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(TokenStream,352,Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					{
					State = 3038; Match(COMMA);
					State = 3039; selectItem();
					}
					} 
				}
				State = 3044;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,352,Context);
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
	public SelectTrfmClauseContext selectTrfmClause() {
		SelectTrfmClauseContext _localctx = new SelectTrfmClauseContext(Context, State);
		EnterRule(_localctx, 508, RULE_selectTrfmClause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3045; Match(LPAREN);
			State = 3046; selectExpressionList();
			State = 3047; Match(RPAREN);
			State = 3049;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ROW) {
				{
				State = 3048; rowFormat();
				}
			}

			State = 3052;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==RECORDWRITER) {
				{
				State = 3051; recordWriter();
				}
			}

			State = 3054; Match(USING);
			State = 3055; Match(StringLiteral);
			State = 3070;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AS) {
				{
				State = 3056; Match(AS);
				State = 3068;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case LPAREN:
					{
					State = 3057; Match(LPAREN);
					State = 3060;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,355,Context) ) {
					case 1:
						{
						State = 3058; aliasList();
						}
						break;
					case 2:
						{
						State = 3059; columnNameTypeList();
						}
						break;
					}
					State = 3062; Match(RPAREN);
					}
					break;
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
				case KILL:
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
				case READ:
				case 200:
				case 202:
				case 203:
				case 208:
				case RECORDREADER:
				case RECORDWRITER:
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
				case TRANSACTIONS:
				case 259:
				case 261:
				case 264:
				case 265:
				case QUERY:
				case 267:
				case 268:
				case 269:
				case 270:
				case 271:
				case 272:
				case 273:
				case 274:
				case 276:
				case WORK:
				case WRITE:
				case ISOLATION:
				case LEVEL:
				case SNAPSHOT:
				case AUTOCOMMIT:
				case 286:
				case 291:
				case 292:
				case 293:
				case 294:
				case 295:
				case 297:
				case ABORT:
				case MATCHED:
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
					{
					State = 3066;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,356,Context) ) {
					case 1:
						{
						State = 3064; aliasList();
						}
						break;
					case 2:
						{
						State = 3065; columnNameTypeList();
						}
						break;
					}
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
			}

			State = 3073;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ROW) {
				{
				State = 3072; rowFormat();
				}
			}

			State = 3076;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==RECORDREADER) {
				{
				State = 3075; recordReader();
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
}
