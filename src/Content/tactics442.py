#!/usr/bin/env python3
# Makes tactics442.dat, the 4-4-2 formation table read by ballStuff.loadTactics.
# Run:  python3 tactics442.py   (writes tactics442.dat next to this script, 20000 bytes)
#
# Layout: for ball row 0..24, ball column 0..19, player 0..9: 4 bytes
#   attackX, attackY, defendX, defendY, in pitch cells (the game aims at x*48+14, y*48+4).
# Frame: the side WITH the ball shoots north (row 1 = the goal it attacks, row 23 = its own goal).
#   attack = that side's players; defend = the side WITHOUT the ball, which defends the north
#   goal (ballStuff.updateBall reads defend unmirrored whenever the ball-winner shoots north).
# Players 0-3 back four, 4-7 midfield four, 8-9 forwards (keepers are separate sprites);
#   in each line the lower index is on the team's right, as in Game1.setupTeams.
# Entry [0,0] (ball behind the north goal line, in a corner) holds the centre formation: the
#   game puts a player back on his [0,0] spot when his table spot is over 256 px (5.3 cells)
#   from it, so the shifts below stay within 5 cells (3 across, 4 along the pitch) of it.
import os

# (column, row when attacking, row when defending) with the ball on the centre spot,
# in the team's own frame (it shoots north, smaller row = nearer the opponents' goal).
BASE = [(15, 15, 17), (11, 15, 17), (8, 15, 17), (4, 15, 17),   # 0-3 defenders
        (15, 11, 13), (11, 11, 13), (8, 11, 13), (4, 11, 13),   # 4-7 midfielders
        (11, 7, 10), (8, 7, 10)]                                 # 8-9 forwards


def clamp(v, lo, hi):
    return max(lo, min(hi, v))


def formation(bx, by, attacking):
    """(column, row) of players 0..9 of a team shooting north, ball in cell (bx, by)."""
    dx = clamp(round((bx - 9.5) * 0.4), -3, 3)   # lean towards the ball's column
    dy = clamp(round((by - 12) * 0.4), -4, 4)    # follow the ball up and down the pitch
    return [(clamp(c + dx, 1, 18), clamp((a if attacking else d) + dy, 2, 22))
            for c, a, d in BASE]


def mirror(cells):
    return [(19 - x, 24 - y) for x, y in cells]


def entry(bx, by):
    if (bx, by) == (0, 0):
        bx, by = 9.5, 12                          # the anchor: centre formation
    attack = formation(bx, by, True)
    defend = mirror(formation(19 - bx, 24 - by, False))  # defenders seen from their own end
    return bytes(v for a, d in zip(attack, defend) for v in a + d)


data = b"".join(entry(bx, by) for by in range(25) for bx in range(20))
assert len(data) == 25 * 20 * 10 * 4 == 20000
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "tactics442.dat"), "wb") as f:
    f.write(data)
print("wrote tactics442.dat,", len(data), "bytes")
