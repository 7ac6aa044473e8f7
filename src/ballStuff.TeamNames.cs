/*
 * Fills three club-indexed tables in MatchGlobals: teamName, playerNames, and the homeKit/awayKit
 * pair. It returns nothing, so all later code reads club data by team number from those shared
 * arrays. A loop picks each name from a default plus fifteen checks. Sixteen hand-written blocks
 * then fill eleven squad slots per club, with j as the row and k as a post-incremented slot.
 * Finally one line per club sets both kit numbers. The arrays must already exist with room for
 * index 15 and squad slot 10, or the first out-of-range write throws and leaves the later tables
 * unfilled.
 */
using System . Collections . Generic;
using System . Linq;
using Microsoft . Xna . Framework;
using Microsoft . Xna . Framework . Audio;
using Microsoft . Xna . Framework . Content;
using Microsoft . Xna . Framework . GamerServices;
using Microsoft . Xna . Framework . Graphics;
using Microsoft . Xna . Framework . Input;
using Microsoft . Xna . Framework . Media;


namespace Goals {
    public static partial class ballStuff {

        /// <summary>
        /// Fills the shared match tables for all sixteen clubs: names, an eleven-man squad each,
        /// and a home and away kit number each. Each club is identified everywhere by the same
        /// index from 0 to 15. It only writes fixed values, so calling it again gives the same
        /// result.
        /// </summary>
        public static void getTeamNames() {

            // Holds the name chosen for the current pass. It is reassigned at the start of every
            // pass, so nothing carries over from the previous club.
            string str;
            // Serves as both the loop counter and the index written to, so the name picked in pass
            // i always lands in entry i.
            int i;
            // The loop runs once per club, so the 16 here must match the number of names below and
            // the rows used for squads and kits.
            for (i = 0; i < 16; i++) {
                // The name set before the checks serves as index 0's name, since no check below
                // matches 0. Every other index overwrites it with its own name.
                str = "WELLINGTON ROVERS";
                // The checks are separate ifs rather than an else-if chain, so every pass tests
                // all fifteen. Because the values are distinct, at most one matches. For i = 7,
                // only the check for 7 is true, and it replaces the default before the write.
                if (i == 1)
                    str = "HOLLIE FC";
                if (i == 2)
                    str = "LINTER CITY";
                if (i == 3)
                    str = "ROLLINGTON FC";
                if (i == 4)
                    str = "FOXWOOD TOWN";
                if (i == 5)
                    str = "SAMSTON";
                if (i == 6)
                    str = "HURNTON UNITED";
                if (i == 7)
                    str = "VANNER FC";
                if (i == 8)
                    str = "MILTON TOWN";
                if (i == 9)
                    str = "WOODHALL UNITED";
                if (i == 10)
                    str = "LOKINGTON TOWN";
                if (i == 11)
                    str = "MERLINGSTONE";
                if (i == 12)
                    str = "HANSTON HOW";
                if (i == 13)
                    str = "RONSON CITY";
                if (i == 14)
                    str = "BAMBER FC";
                // This is the highest index the loop reaches, because it stops as soon as i
                // becomes 16.
                if (i == 15)
                    str = "LYNDPARK RANGERS";

                // The write happens once per pass, after all checks, so the entry gets the last
                // name assigned in that pass. The names are already in capitals, so the ToUpper
                // calls the tests make before comparing with screen text leave them unchanged.
                MatchGlobals . teamName [ i ] = str;
            }

            // j selects the team row and k the squad slot within it. Each k++ reads k and then
            // advances it, so a block of eleven lines fills slots 0 through 10 in the order
            // written.
            int j = 0;
            // Starting k at 0 puts the first name of this squad in slot 0. The reset after each
            // later block repeats this for every other team.
            int k = 0;
            // Team 0's squad comes first; row j of playerNames matches entry j of teamName,
            // homeKit and awayKit. Adding, removing or reordering a line shifts every later player
            // in that team by one slot.
            MatchGlobals . playerNames [ j, k++ ] = "HOWARD MCPEAK";
            MatchGlobals . playerNames [ j, k++ ] = "CARL SWOPE";
            MatchGlobals . playerNames [ j, k++ ] = "JEFFREY SCHUMAN";
            MatchGlobals . playerNames [ j, k++ ] = "TERRY CAHILL";
            MatchGlobals . playerNames [ j, k++ ] = "DAVID HODGSON";
            MatchGlobals . playerNames [ j, k++ ] = "JOE BLACKWELL";
            MatchGlobals . playerNames [ j, k++ ] = "RODNEY MILLION";
            MatchGlobals . playerNames [ j, k++ ] = "RICHARD NIETO";
            MatchGlobals . playerNames [ j, k++ ] = "KEITH BETTENCOURT";
            MatchGlobals . playerNames [ j, k++ ] = "STANLEY QUILLEN";
            // This is the eleventh write and uses slot 10. Afterwards k holds 11 and is not read
            // again until it is set back.
            MatchGlobals . playerNames [ j, k++ ] = "GARY DELGADO";

            // k must go back to 0 whenever j moves to the next team. Without the reset, the next
            // squad would start at slot 11 and run past the eleven slots filled for each team.
            j = 1;
            k = 0;

            // Team 1's squad. The same eleven-line pattern fills slots 0 through 10 of row 1.
            MatchGlobals . playerNames [ j, k++ ] = "KEVIN JEFFRE";
            MatchGlobals . playerNames [ j, k++ ] = "STEVEN RASMUSSEN";
            MatchGlobals . playerNames [ j, k++ ] = "KEVIN NEWLIN";
            MatchGlobals . playerNames [ j, k++ ] = "HOWARD PUCKETT";
            MatchGlobals . playerNames [ j, k++ ] = "FRANK SMOCK";
            MatchGlobals . playerNames [ j, k++ ] = "RYAN CHO";
            MatchGlobals . playerNames [ j, k++ ] = "MARVIN ADDINGTON";
            MatchGlobals . playerNames [ j, k++ ] = "BENJAMIN FALKNER";
            MatchGlobals . playerNames [ j, k++ ] = "ALAN CANN";
            MatchGlobals . playerNames [ j, k++ ] = "LARRY THRASHER";
            MatchGlobals . playerNames [ j, k++ ] = "GARY THORTON";

            // From here on every block starts with the same pair of assignments, the row number
            // and then k = 0, before its eleven names.
            j = 2;
            k = 0;

            // Team 2's squad. Each string is stored exactly as written, including any trailing
            // space.
            MatchGlobals . playerNames [ j, k++ ] = "JONATHAN HACKLER";
            MatchGlobals . playerNames [ j, k++ ] = "HOWARD HAZEN";
            MatchGlobals . playerNames [ j, k++ ] = "WILLIAM ROSAS";
            MatchGlobals . playerNames [ j, k++ ] = "ROGER KAUFMANN";
            MatchGlobals . playerNames [ j, k++ ] = "JOHN VOORHEES";
            MatchGlobals . playerNames [ j, k++ ] = "DAVID BROCK";
            MatchGlobals . playerNames [ j, k++ ] = "ROGER VELA";
            MatchGlobals . playerNames [ j, k++ ] = "ANTHONY REGAN ";
            MatchGlobals . playerNames [ j, k++ ] = "GREGORY WATERS";
            MatchGlobals . playerNames [ j, k++ ] = "SHAWN GERLACH";
            MatchGlobals . playerNames [ j, k++ ] = "MICHAEL LAFAVE";

            j = 3;
            k = 0;

            // Team 3's squad. Its row comes only from the j assignment above, so a copied block
            // whose j was left unchanged would overwrite an earlier team's players.
            MatchGlobals . playerNames [ j, k++ ] = "NATHAN LEADER";
            MatchGlobals . playerNames [ j, k++ ] = "HENRY CALLAWAY";
            MatchGlobals . playerNames [ j, k++ ] = "PHILIP BOWES";
            MatchGlobals . playerNames [ j, k++ ] = "JESSE RICHTER";
            MatchGlobals . playerNames [ j, k++ ] = "FRED NORIEGA";
            MatchGlobals . playerNames [ j, k++ ] = "MARVIN DASHER";
            MatchGlobals . playerNames [ j, k++ ] = "PATRICK KROUSE";
            MatchGlobals . playerNames [ j, k++ ] = "TERRY COTTER";
            MatchGlobals . playerNames [ j, k++ ] = "VICTOR ROTHMAN";
            MatchGlobals . playerNames [ j, k++ ] = "JACOB MELCHER";
            MatchGlobals . playerNames [ j, k++ ] = "JEFFERY BARNUM";
            // Row 4 starts straight after team 3's last name. The missing blank line changes
            // nothing, because only the j and k assignments mark where a squad begins.
            j = 4;
            k = 0;

            // Team 4's squad, filled the same way as the blocks before it.
            MatchGlobals . playerNames [ j, k++ ] = "JOSHUA KENYON";
            MatchGlobals . playerNames [ j, k++ ] = "JASON RONEY";
            MatchGlobals . playerNames [ j, k++ ] = "JUSTIN HUNLEY";
            MatchGlobals . playerNames [ j, k++ ] = "JONATHAN HEISER";
            MatchGlobals . playerNames [ j, k++ ] = "LEONARD RICHIE";
            MatchGlobals . playerNames [ j, k++ ] = "SHAWN FOY";
            MatchGlobals . playerNames [ j, k++ ] = "JAMES MOWERY";
            MatchGlobals . playerNames [ j, k++ ] = "CHAD KAUFMAN";
            MatchGlobals . playerNames [ j, k++ ] = "RAYMOND WORTMAN";
            MatchGlobals . playerNames [ j, k++ ] = "MARTIN DOWDELL";
            MatchGlobals . playerNames [ j, k++ ] = "PAUL PASTORE";
            j = 5;
            k = 0;

            // Team 5's squad, written into row 5.
            MatchGlobals . playerNames [ j, k++ ] = "ROGER ODLE";
            MatchGlobals . playerNames [ j, k++ ] = "CARL POSADA";
            MatchGlobals . playerNames [ j, k++ ] = "BRYAN BRANN";
            MatchGlobals . playerNames [ j, k++ ] = "JACOB BEHLING";
            MatchGlobals . playerNames [ j, k++ ] = "BOBBY DUBOSE ";
            MatchGlobals . playerNames [ j, k++ ] = "BRANDON GREGOIRE";
            MatchGlobals . playerNames [ j, k++ ] = "ANDREW AGOSTO";
            MatchGlobals . playerNames [ j, k++ ] = "KEVIN MOREAU";
            MatchGlobals . playerNames [ j, k++ ] = "BRYAN TAM";
            MatchGlobals . playerNames [ j, k++ ] = "MATTHEW GAUDET";
            MatchGlobals . playerNames [ j, k++ ] = "DONALD BURNSIDE";
            j = 6;
            k = 0;

            // Team 6's squad. Its row matches entry 6 of teamName, which the loop filled with the
            // seventh name in its list.
            MatchGlobals . playerNames [ j, k++ ] = "WILLIAM CHEEKS";
            MatchGlobals . playerNames [ j, k++ ] = "EDWARD FELICIANO";
            MatchGlobals . playerNames [ j, k++ ] = "CLARENCE BOYKINS";
            MatchGlobals . playerNames [ j, k++ ] = "ERIC KENDRICK";
            MatchGlobals . playerNames [ j, k++ ] = "CRAIG WHITTEMORE";
            MatchGlobals . playerNames [ j, k++ ] = "DAVID LOUQUE";
            MatchGlobals . playerNames [ j, k++ ] = "JESSE RADFORD";
            MatchGlobals . playerNames [ j, k++ ] = "MATTHEW CORNEJO";
            MatchGlobals . playerNames [ j, k++ ] = "CHRISTOPHER GARZA";
            MatchGlobals . playerNames [ j, k++ ] = "WAYNE MAHONE";
            MatchGlobals . playerNames [ j, k++ ] = "ROGER PARSON";
            j = 7;
            k = 0;

            // Team 7's squad, the last of the first eight rows.
            MatchGlobals . playerNames [ j, k++ ] = "RICKIE VEE";
            MatchGlobals . playerNames [ j, k++ ] = "ANDREW DEROSE";
            MatchGlobals . playerNames [ j, k++ ] = "STEPHEN HAUGHT";
            MatchGlobals . playerNames [ j, k++ ] = "VINCENT DANA";
            MatchGlobals . playerNames [ j, k++ ] = "GLENN APPLE";
            MatchGlobals . playerNames [ j, k++ ] = "STEVE WYATT";
            MatchGlobals . playerNames [ j, k++ ] = "CRAIG DESROCHERS";
            MatchGlobals . playerNames [ j, k++ ] = "BRIAN EMBREE";
            MatchGlobals . playerNames [ j, k++ ] = "CHARLES HUBERT";
            MatchGlobals . playerNames [ j, k++ ] = "ANTHONY RONEY";
            MatchGlobals . playerNames [ j, k++ ] = "WILLIAM MCCLURE";
            j = 8;
            k = 0;

            // Team 8's squad, the first of the second eight rows.
            MatchGlobals . playerNames [ j, k++ ] = "ARTHUR JAMES";
            MatchGlobals . playerNames [ j, k++ ] = "LENNY REED";
            MatchGlobals . playerNames [ j, k++ ] = "DAVE RAVEY";
            MatchGlobals . playerNames [ j, k++ ] = "PATRICK LAWSON";
            MatchGlobals . playerNames [ j, k++ ] = "CHARLES OVERTURF";
            MatchGlobals . playerNames [ j, k++ ] = "TERRY HUERTA";
            MatchGlobals . playerNames [ j, k++ ] = "NORMAN BARRETO";
            MatchGlobals . playerNames [ j, k++ ] = "RYAN BLAIR";
            MatchGlobals . playerNames [ j, k++ ] = "JEFFERY TRUESDALE";
            MatchGlobals . playerNames [ j, k++ ] = "CHRISTOPHER COTA";
            MatchGlobals . playerNames [ j, k++ ] = "JOSHUA ASH";
            j = 9;
            k = 0;

            // Team 9's squad, in row 9.
            MatchGlobals . playerNames [ j, k++ ] = "MICHAEL WARNOCK";
            MatchGlobals . playerNames [ j, k++ ] = "HENRY JEFFREY";
            MatchGlobals . playerNames [ j, k++ ] = "STANLEY CASIANO";
            MatchGlobals . playerNames [ j, k++ ] = "ALBERT RAYA";
            MatchGlobals . playerNames [ j, k++ ] = "JESSE IRVINE";
            MatchGlobals . playerNames [ j, k++ ] = "DANNY FRISBY";
            MatchGlobals . playerNames [ j, k++ ] = "ALBERT ACTON";
            MatchGlobals . playerNames [ j, k++ ] = "ERIC WHITSON";
            MatchGlobals . playerNames [ j, k++ ] = "WILLIAM REMY";
            MatchGlobals . playerNames [ j, k++ ] = "JUSTIN ANGELES";
            MatchGlobals . playerNames [ j, k++ ] = "JOSE PICKENS";
            j = 10;
            k = 0;

            // Team 10's squad, in row 10.
            MatchGlobals . playerNames [ j, k++ ] = "JOHN MATSON";
            MatchGlobals . playerNames [ j, k++ ] = "DAVID IMES";
            MatchGlobals . playerNames [ j, k++ ] = "FRANK CRANK ";
            MatchGlobals . playerNames [ j, k++ ] = "LOUIS GERVAIS";
            MatchGlobals . playerNames [ j, k++ ] = "JACOB HOLTON";
            MatchGlobals . playerNames [ j, k++ ] = "ROY KNUDSON";
            MatchGlobals . playerNames [ j, k++ ] = "RODNEY JULIEN";
            MatchGlobals . playerNames [ j, k++ ] = "DONALD NOLL";
            MatchGlobals . playerNames [ j, k++ ] = "KEVIN ALFONSO";
            MatchGlobals . playerNames [ j, k++ ] = "STEVEN NEVINS";
            MatchGlobals . playerNames [ j, k++ ] = "CARL BUSHNELL";
            j = 11;
            k = 0;

            // Team 11's squad, in row 11.
            MatchGlobals . playerNames [ j, k++ ] = "KEVIN GONSALEZ";
            MatchGlobals . playerNames [ j, k++ ] = "BRUCE GRIFFITHS";
            MatchGlobals . playerNames [ j, k++ ] = "THOMAS PIERSON";
            MatchGlobals . playerNames [ j, k++ ] = "JEFFREY CHARTIER";
            MatchGlobals . playerNames [ j, k++ ] = "CRAIG KIRKPATRICK";
            MatchGlobals . playerNames [ j, k++ ] = "MIKE FINCH";
            MatchGlobals . playerNames [ j, k++ ] = "BRANDON SHERLOCK";
            MatchGlobals . playerNames [ j, k++ ] = "MANUEL CHOATE";
            MatchGlobals . playerNames [ j, k++ ] = "DAVID HOLLIFIELD";
            MatchGlobals . playerNames [ j, k++ ] = "JONATHAN WHITENER";
            MatchGlobals . playerNames [ j, k++ ] = "ARTHUR VOLLMER";
            j = 12;
            k = 0;

            // Team 12's squad, in row 12.
            MatchGlobals . playerNames [ j, k++ ] = "GEORGE SMART";
            MatchGlobals . playerNames [ j, k++ ] = "MARK GLADNEY";
            MatchGlobals . playerNames [ j, k++ ] = "BRIAN MACEDO";
            MatchGlobals . playerNames [ j, k++ ] = "JOHNNY CANNING";
            MatchGlobals . playerNames [ j, k++ ] = "CLARENCE HARDIMAN";
            MatchGlobals . playerNames [ j, k++ ] = "CARLOS BOUDREAU";
            MatchGlobals . playerNames [ j, k++ ] = "ALLEN PURKEY";
            MatchGlobals . playerNames [ j, k++ ] = "JEFFREY CALDWELL";
            MatchGlobals . playerNames [ j, k++ ] = "RONALD EARLY";
            MatchGlobals . playerNames [ j, k++ ] = "ANTHONY FUTRELL";
            MatchGlobals . playerNames [ j, k++ ] = "DALE VANNOY";
            j = 13;
            k = 0;

            // Team 13's squad, in row 13.
            MatchGlobals . playerNames [ j, k++ ] = "SEAN WELKER";
            MatchGlobals . playerNames [ j, k++ ] = "NICHOLAS ELKINS";
            MatchGlobals . playerNames [ j, k++ ] = "JAMES BROADUS";
            MatchGlobals . playerNames [ j, k++ ] = "JEFFREY BREEDLOVE";
            MatchGlobals . playerNames [ j, k++ ] = "CARL HAIRSTON";
            MatchGlobals . playerNames [ j, k++ ] = "STEVEN HOGAN";
            MatchGlobals . playerNames [ j, k++ ] = "CHRIS CEASAR";
            MatchGlobals . playerNames [ j, k++ ] = "GERALD EAKIN";
            MatchGlobals . playerNames [ j, k++ ] = "PETER LEMAY";
            MatchGlobals . playerNames [ j, k++ ] = "NICHOLAS WILLETTE";
            MatchGlobals . playerNames [ j, k++ ] = "JONATHAN BAGWELL";
            j = 14;
            k = 0;

            // Team 14's squad, in row 14.
            MatchGlobals . playerNames [ j, k++ ] = "ALAN CAGE";
            MatchGlobals . playerNames [ j, k++ ] = "WILLIAM WINCHELL";
            MatchGlobals . playerNames [ j, k++ ] = "JEFF BYRUM";
            MatchGlobals . playerNames [ j, k++ ] = "JOHN POLSON";
            MatchGlobals . playerNames [ j, k++ ] = "JERRY DUNIGAN";
            MatchGlobals . playerNames [ j, k++ ] = "STEPHEN GRAVOIS";
            MatchGlobals . playerNames [ j, k++ ] = "CHRISTOPHER MCCOURT";
            MatchGlobals . playerNames [ j, k++ ] = "MARTIN HERSHBERGER";
            MatchGlobals . playerNames [ j, k++ ] = "CHRISTOPHER MCINTOSH";
            MatchGlobals . playerNames [ j, k++ ] = "CARLOS SHRIVER";
            MatchGlobals . playerNames [ j, k++ ] = "PETER BAYNE";
            // The last row set is 15, the same highest index the name loop uses, so every club
            // that has a name also gets a squad.
            j = 15;
            k = 0;

            // Team 15's squad. After its eleventh line k ends at 11 and is never read again.
            MatchGlobals . playerNames [ j, k++ ] = "JUAN CARBAUGH";
            MatchGlobals . playerNames [ j, k++ ] = "DAVID GUADALUPE";
            MatchGlobals . playerNames [ j, k++ ] = "LAWRENCE SIMMS";
            MatchGlobals . playerNames [ j, k++ ] = "MARVIN DORAN";
            MatchGlobals . playerNames [ j, k++ ] = "WILLIE RAU";
            MatchGlobals . playerNames [ j, k++ ] = "PHILIP EWING";
            MatchGlobals . playerNames [ j, k++ ] = "ADAM SILVAS";
            MatchGlobals . playerNames [ j, k++ ] = "WALTER GLYNN ";
            MatchGlobals . playerNames [ j, k++ ] = "JUAN CORONA";
            MatchGlobals . playerNames [ j, k++ ] = "VINCENT GARRICK";
            // This write completes the squad table: 16 rows of 11 names, 176 writes in all.
            MatchGlobals . playerNames [ j, k++ ] = "RICHARD SALVADOR";

            // Home and away kit numbers are set per team index, in the same order as the team
            // names above. In every pair shown, the away value differs from the home value, and
            // all values fall between 0 and 8. If a kit is changed, keep the two values of each
            // team different, or both sides of a fixture could receive the same number.
            MatchGlobals . homeKit [ 0 ] = MatchGlobals.RED; MatchGlobals . awayKit [ 0 ] = MatchGlobals.WHITE;
            // Home kits repeat across clubs; team 1 and team 13 both start in BLUE. A kit number
            // alone therefore does not identify a club.
            MatchGlobals . homeKit [ 1 ] = MatchGlobals.BLUE; MatchGlobals . awayKit [ 1 ] = MatchGlobals.YELLOW;
            // Each constant is read from MatchGlobals when its line runs, so each stored number is
            // whatever that field holds at that moment.
            MatchGlobals . homeKit [ 2 ] = MatchGlobals.PURPLE; MatchGlobals . awayKit [ 2 ] = MatchGlobals.GREEN;
            MatchGlobals . homeKit [ 3 ] = MatchGlobals.ORANGE; MatchGlobals . awayKit [ 3 ] = MatchGlobals.SKYBLUE;
            // Teams 4, 11 and 14 all use WHITE at home and differ only in their away kit.
            MatchGlobals . homeKit [ 4 ] = MatchGlobals.WHITE; MatchGlobals . awayKit [ 4 ] = MatchGlobals.BLACK;
            MatchGlobals . homeKit [ 5 ] = MatchGlobals.YELLOW; MatchGlobals . awayKit [ 5 ] = MatchGlobals.BLACK;
            // Team 6 shares ORANGE at home with team 3 but wears BLUE away, which is team 1's and
            // team 13's home kit.
            MatchGlobals . homeKit [ 6 ] = MatchGlobals.ORANGE; MatchGlobals . awayKit [ 6 ] = MatchGlobals.BLUE;
            MatchGlobals . homeKit [ 7 ] = MatchGlobals.PURPLE; MatchGlobals . awayKit [ 7 ] = MatchGlobals.WHITE;
            MatchGlobals . homeKit [ 8 ] = MatchGlobals.GREEN; MatchGlobals . awayKit [ 8 ] = MatchGlobals.BLACK;
            // Team 9's home kit is BLACK, the same value used as the away kit of teams 4, 5, 8 and
            // 12.
            MatchGlobals . homeKit [ 9 ] = MatchGlobals.BLACK; MatchGlobals . awayKit [ 9 ] = MatchGlobals.SKYBLUE;
            // Teams 10 and 15 carry the identical pair, YELLOW at home and PURPLE away.
            MatchGlobals . homeKit [ 10 ] = MatchGlobals.YELLOW; MatchGlobals . awayKit [ 10 ] = MatchGlobals.PURPLE;
            MatchGlobals . homeKit [ 11 ] = MatchGlobals.WHITE; MatchGlobals . awayKit [ 11 ] = MatchGlobals.BLUE;
            // Team 12 starts in RED, as team 0 does, but the two have different away kits.
            MatchGlobals . homeKit [ 12 ] = MatchGlobals.RED; MatchGlobals . awayKit [ 12 ] = MatchGlobals.BLACK;
            // Team 13's away kit, ORANGE, is the home kit of teams 3 and 6.
            MatchGlobals . homeKit [ 13 ] = MatchGlobals.BLUE; MatchGlobals . awayKit [ 13 ] = MatchGlobals.ORANGE;
            MatchGlobals . homeKit [ 14 ] = MatchGlobals.WHITE; MatchGlobals . awayKit [ 14 ] = MatchGlobals.GREEN;
            // Index 15 is the last club; each club's kit pair is written on one line so home and
            // away stay matched by index.
            MatchGlobals . homeKit [ 15 ] = MatchGlobals.YELLOW; MatchGlobals . awayKit [ 15 ] = MatchGlobals.PURPLE;

        }

    }

}
