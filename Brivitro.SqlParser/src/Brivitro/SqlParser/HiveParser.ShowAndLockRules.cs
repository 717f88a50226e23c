/*
 * Parses two statement forms for HiveParser. showStatement chooses among fifteen alternatives,
 * each opening with token type 44, while lockStatement reads one fixed sequence. Both methods
 * create a rule context, enter the rule, match tokens from TokenStream and call sub-rule methods
 * such as tableName, identifier, showStmtIdentifier and partitionSpec. Before each optional or
 * branching part, the code sets State, calls ErrorHandler.Sync and inspects TokenStream.LA(1) to
 * decide what to enter. A RecognitionException is caught inside each method, recorded on the
 * returned context and recovered from, and ExitRule runs in finally, so the caller gets a context
 * back instead of the exception.
 */
namespace Brivitro.SqlParser {
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	/// <summary>
	/// Parses the showStatement rule and returns its context, which holds the matched tokens and
	/// child contexts for whichever of the fifteen alternatives was taken.
	/// </summary>
	[RuleVersion(0)]
	public ShowStatementContext showStatement() {
		// The context takes the current Context as its parent and the current State as its
		// invoking state, so it has to be built before EnterRule replaces both.
		ShowStatementContext _localctx = new ShowStatementContext(Context, State);
		// EnterRule makes _localctx the current Context, and ExitRule in finally restores the
		// parent; that pairing must hold on every path, including a caught error.
		EnterRule(_localctx, 188, RULE_showStatement);
		// _la holds the type of the one lookahead token read by TokenStream.LA(1). It is reloaded
		// before each check because Match, Consume and sub-rule calls advance the stream.
		int _la;
		try {
			// Each State assignment records the parser's current grammar position, which error
			// reporting and recovery read if the next step fails.
			State = 1744;
			ErrorHandler.Sync(this);
			// All fifteen alternatives begin with token 44, so one token of lookahead cannot
			// choose between them. AdaptivePredict with decision 147 looks as far ahead as it
			// needs and returns the alternative number that the switch dispatches on.
			switch ( Interpreter.AdaptivePredict(TokenStream,147,Context) ) {
			case 1:
				// EnterOuterAlt records the chosen alternative number on _localctx.
				EnterOuterAlt(_localctx, 1);
				{
				State = 1621; Match(44);
				// Token types 182 and 185 are accepted interchangeably. A lookahead of either is
				// reported as a match and consumed; anything else goes to RecoverInline, which
				// tries a single-token repair and throws if it cannot.
				State = 1622;
				_la = TokenStream.LA(1);
				if ( !(_la==182 || _la==185) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
					Consume();
				}
				// The pair of token 8 followed by showStmtIdentifier is optional. Any lookahead
				// other than 8 ends alternative 1 right after the 182/185 token. Sync first lets
				// the error strategy resynchronise before this decision.
				State = 1625;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==8) {
					{
					State = 1623; Match(8);
					State = 1624; showStmtIdentifier();
					}
				}

				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1627; Match(44);
				State = 1628; Match(38);
				State = 1631;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The optional prefix (21 or 180, then identifier) is tested twice: here to decide
				// whether to enter it, and again inside as the set match. On this path the inner
				// test always succeeds, so its RecoverInline branch is not reached.
				if (_la==21 || _la==180) {
					{
					State = 1629;
					_la = TokenStream.LA(1);
					if ( !(_la==21 || _la==180) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					State = 1630; identifier();
					}
				}

				// This switch has no default, so the trailing name is optional. A lookahead of 8
				// parses token 8 and then the name; a listed type starts the name directly; any
				// other token leaves the switch having matched nothing.
				State = 1636;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 8:
					{
					State = 1633; Match(8);
					State = 1634; showStmtIdentifier();
					}
					break;
				// The listed token types are the ones for which showStmtIdentifier is called
				// without a leading 8. For example, a lookahead of 12 goes straight to
				// showStmtIdentifier, while 9, 10 or 11 appear in neither branch and fall out of
				// the switch.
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
				case 362:
				case 368:
					{
					State = 1635; showStmtIdentifier();
					}
					break;
				}
				}
				break;
			// Alternative 3 has the same shape as alternative 2, with token 179 in place of token
			// 38: an optional (21 or 180) identifier prefix, then an optional name with or without
			// a leading 8.
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1638; Match(44);
				State = 1639; Match(179);
				State = 1642;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==21 || _la==180) {
					{
					State = 1640;
					_la = TokenStream.LA(1);
					if ( !(_la==21 || _la==180) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					State = 1641; identifier();
					}
				}

				State = 1647;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 8:
					{
					State = 1644; Match(8);
					State = 1645; showStmtIdentifier();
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
				case 362:
				case 368:
					{
					State = 1646; showStmtIdentifier();
					}
					break;
				}
				}
				break;
			// Alternative 4 is alternative 3 preceded by token 183, so the fixed opening is 44,
			// 183, 179 before the same optional parts.
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1649; Match(44);
				State = 1650; Match(183);
				State = 1651; Match(179);
				State = 1654;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==21 || _la==180) {
					{
					State = 1652;
					_la = TokenStream.LA(1);
					if ( !(_la==21 || _la==180) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					State = 1653; identifier();
					}
				}

				State = 1659;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 8:
					{
					State = 1656; Match(8);
					State = 1657; showStmtIdentifier();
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
				case 362:
				case 368:
					{
					State = 1658; showStmtIdentifier();
					}
					break;
				}
				}
				break;
			// Unlike alternatives 2 to 4, the first (21 or 180) token here is required and is
			// followed by a required tableName, so a wrong token goes through RecoverInline. Only
			// the second (21 or 180) identifier pair is optional.
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1661; Match(44);
				State = 1662; Match(39);
				State = 1663;
				_la = TokenStream.LA(1);
				if ( !(_la==21 || _la==180) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
					Consume();
				}
				State = 1664; tableName();
				State = 1667;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==21 || _la==180) {
					{
					State = 1665;
					_la = TokenStream.LA(1);
					if ( !(_la==21 || _la==180) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					State = 1666; identifier();
					}
				}

				State = 1672;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 8:
					{
					State = 1669; Match(8);
					State = 1670; showStmtIdentifier();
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
				case 362:
				case 368:
					{
					State = 1671; showStmtIdentifier();
					}
					break;
				}
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 1674; Match(44);
				State = 1675; Match(43);
				// This is the same optional trailing-name switch as the earlier alternatives, with
				// the same list of starting token types, but the name is parsed by
				// showFunctionIdentifier.
				State = 1679;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 8:
					{
					State = 1676; Match(8);
					State = 1677; showFunctionIdentifier();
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
				case 362:
				case 368:
					{
					State = 1678; showFunctionIdentifier();
					}
					break;
				}
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 1681; Match(44);
				State = 1682; Match(36);
				State = 1683; tableName();
				// partitionSpec is attempted only when the lookahead is token 35. Any other token
				// ends alternative 7 after tableName.
				State = 1685;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==35) {
					{
					State = 1684; partitionSpec();
					}
				}

				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 1687; Match(44);
				State = 1688; Match(65);
				State = 1693;
				ErrorHandler.Sync(this);
				// Here one branch is required: either 181 or 184 followed by identifier, or 37
				// followed by tableName. Any other lookahead reaches default and throws
				// NoViableAltException, which the catch below records and recovers from.
				switch (TokenStream.LA(1)) {
				case 181:
				case 184:
					{
					State = 1689;
					_la = TokenStream.LA(1);
					if ( !(_la==181 || _la==184) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					State = 1690; identifier();
					}
					break;
				case 37:
					{
					State = 1691; Match(37);
					State = 1692; tableName();
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 1695; Match(44);
				State = 1696; Match(37);
				State = 1697; Match(144);
				// Alternative 9 opens with the fixed tokens 44, 37, 144 and then uses the same
				// optional (21 or 180) identifier prefix as alternatives 2 to 4.
				State = 1700;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==21 || _la==180) {
					{
					State = 1698;
					_la = TokenStream.LA(1);
					if ( !(_la==21 || _la==180) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					State = 1699; identifier();
					}
				}

				// Unlike alternatives 2 to 5, token 8 and showStmtIdentifier are mandatory here
				// and come after the optional prefix. The partitionSpec after them stays optional,
				// keyed on token 35.
				State = 1702; Match(8);
				State = 1703; showStmtIdentifier();
				State = 1705;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==35) {
					{
					State = 1704; partitionSpec();
					}
				}

				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 1707; Match(44);
				State = 1708; Match(157);
				State = 1709; tableName();
				State = 1713;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// Tokens 336, 362 and 337 are matched as a group only when the lookahead is 336.
				// Once 336 is seen, a missing 362 or 337 is a match error rather than a reason to
				// skip the group.
				if (_la==336) {
					{
					State = 1710; Match(336);
					State = 1711; Match(362);
					State = 1712; Match(337);
					}
				}

				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 1715; Match(44);
				State = 1716; Match(191);
				State = 1728;
				ErrorHandler.Sync(this);
				// Decision 145 needs more than one token of lookahead, so AdaptivePredict chooses.
				// Branch 1 requires 181 or 184 followed by an identifier. In branch 2 both
				// partTypeExpr and token 144 may be absent, so alternative 11 can end right after
				// token 191.
				switch ( Interpreter.AdaptivePredict(TokenStream,145,Context) ) {
				case 1:
					{
					State = 1717;
					_la = TokenStream.LA(1);
					if ( !(_la==181 || _la==184) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					State = 1718; identifier();
					State = 1720;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// Token 144 is optional at the end of branch 1; it is checked the same way at
					// the end of branch 2.
					if (_la==144) {
						{
						State = 1719; Match(144);
						}
					}

					}
					break;
				case 2:
					{
					State = 1723;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// This tests whether _la belongs to a token set using 64-bit masks over
					// windows based at 0, 68, 134, 198, 264 and 328. Each test subtracts the
					// window base, requires the offset to lie in 0 to 63 via & ~0x3f, and checks
					// that bit. For example, _la = 330 gives offset 2 in the last window, while
					// the end-of-input value -1 fails every window because its high bits are set.
					if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 8879127934246383616L) != 0) || ((((_la - 68)) & ~0x3f) == 0 && ((1L << (_la - 68)) & 3458763614599775565L) != 0) || ((((_la - 134)) & ~0x3f) == 0 && ((1L << (_la - 134)) & -2319580865570571373L) != 0) || ((((_la - 198)) & ~0x3f) == 0 && ((1L << (_la - 198)) & -4618828440659893195L) != 0) || ((((_la - 264)) & ~0x3f) == 0 && ((1L << (_la - 264)) & -244939057153L) != 0) || ((((_la - 328)) & ~0x3f) == 0 && ((1L << (_la - 328)) & 1099511627779L) != 0)) {
					{
					State = 1722; partTypeExpr();
					}
					}
					State = 1726;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==144) {
						{
						State = 1725; Match(144);
						}
					}

					}
					break;
				}
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				// Alternatives 12 and 13 are fixed two-token pairs with nothing optional after
				// them.
				State = 1730; Match(44);
				State = 1731; Match(257);
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 1732; Match(44);
				State = 1733; Match(258);
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 1734; Match(44);
				// Alternative 14 requires token 362 after token 262, with no alternative token
				// accepted.
				State = 1735; Match(262);
				State = 1736; Match(362);
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 1737; Match(44);
				State = 1738; Match(312);
				State = 1742;
				ErrorHandler.Sync(this);
				// A required choice: token 313 followed by identifier, or token 315 alone. Any
				// other lookahead throws NoViableAltException.
				switch (TokenStream.LA(1)) {
				case 313:
					{
					State = 1739; Match(313);
					State = 1740; identifier();
					}
					break;
				case 315:
					{
					State = 1741; Match(315);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the context so callers can see that the rule failed.
			// ReportError notifies the error listeners, and Recover skips input until parsing can
			// resume, so the method returns normally.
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
	/// Parses the lockStatement rule. It has a single alternative, so no prediction is made: tokens
	/// 190 and 37, tableName, a partitionSpec only when the lookahead is 35, then lockMode.
	/// </summary>
	[RuleVersion(0)]
	public LockStatementContext lockStatement() {
		LockStatementContext _localctx = new LockStatementContext(Context, State);
		EnterRule(_localctx, 190, RULE_lockStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1746; Match(190);
			State = 1747; Match(37);
			State = 1748; tableName();
			State = 1750;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==35) {
				{
				State = 1749; partitionSpec();
				}
			}

			// lockMode is required after the optional partitionSpec, so a statement without a
			// partition goes straight from tableName to lockMode.
			State = 1752; lockMode();
			}
		}
		catch (RecognitionException re) {
			// Errors are handled as in showStatement: recorded on the context, reported and
			// recovered from, with ExitRule in finally restoring the parent context.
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
} // namespace Brivitro.SqlParser
