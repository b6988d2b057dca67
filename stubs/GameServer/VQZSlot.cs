// Stand-in game backend: the rules of the VQZ slot. Five reels of three rows are drawn cell by
// cell from declared weights; the 20 paylines that a player picks pay three, four or five of a kind
// from the left by the declared paytable; symbol 1 five on a line wins the jackpot, and the
// scatters 2 (bonus round, one pick each) and 3 (free spins) count anywhere. The hub and the trial
// data both use these rules.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>One winning line: its number (1..20), the symbol, how many in a row, the prize and its cells.</summary>
    public class VQZLineWin
    {
        public int LineID;
        public int Symbol;
        public int Count;
        public long Prize;
        public List<int> Cells = new List<int>();
    }

    /// <summary>What a spin's symbols give.</summary>
    public class VQZOutcome
    {
        public List<VQZLineWin> Lines = new List<VQZLineWin>();
        public long LinePrize;
        /// <summary>The lines with five jackpot symbols.</summary>
        public int Jackpots;
        public int BonusPicks;
        public int FreeSpins;
    }

    public static class VQZSlot
    {
        public const int GameId = 201;
        public const int Rows = 3;
        public const int Columns = 5;
        public const int JackpotSymbol = 1;
        public const int BonusSymbol = 2;
        public const int FreeSymbol = 3;
        public const int MaxLines = 20;
        /// <summary>A win of this many line bets is a big win, as the client counts it.</summary>
        public const int BigWin = 80;

        /// <summary>The line bet of rooms 1 to 3.</summary>
        public static readonly long[] RoomBets = { 100, 1000, 10000 };

        /// <summary>Each symbol's weight in the draw of one cell, symbols 1 to 10.</summary>
        public static readonly int[] Weights = { 3, 5, 5, 7, 8, 9, 10, 11, 12, 13 };

        /// <summary>Line bets paid for three, four and five of a kind, symbols 1 to 10; the scatters pay nothing on a line.</summary>
        public static readonly int[][] Paytable =
        {
            new[] { 50, 200, 0 },
            new[] { 0, 0, 0 },
            new[] { 0, 0, 0 },
            new[] { 40, 150, 1000 },
            new[] { 30, 100, 500 },
            new[] { 20, 80, 300 },
            new[] { 15, 50, 200 },
            new[] { 10, 30, 120 },
            new[] { 5, 20, 80 },
            new[] { 2, 10, 50 },
        };

        /// <summary>The row of each reel, for lines 1 to 20 (row 0 at the top).</summary>
        public static readonly int[][] Lines =
        {
            new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 },
            new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 }, new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 2, 1, 0, 1 },
            new[] { 1, 0, 1, 2, 1 }, new[] { 0, 1, 1, 1, 0 }, new[] { 2, 1, 1, 1, 2 }, new[] { 0, 1, 0, 1, 0 }, new[] { 2, 1, 2, 1, 2 },
            new[] { 1, 1, 0, 1, 1 }, new[] { 1, 1, 2, 1, 1 }, new[] { 0, 0, 2, 0, 0 }, new[] { 2, 2, 0, 2, 2 }, new[] { 0, 2, 2, 2, 0 },
        };

        /// <summary>The free spins won with three, four and five free-spin symbols.</summary>
        public static readonly int[] FreeSpins = { 5, 10, 15 };

        /// <summary>The room that trial play stands for: all lines at its line bet.</summary>
        public const int TrialRoom = 3;

        /// <summary>The room's line bet; a room outside 1..3 is room 1.</summary>
        public static long LineBet(int room) { return RoomBets[Room(room) - 1]; }

        public static int Room(int room) { return room >= 1 && room <= RoomBets.Length ? room : 1; }

        /// <summary>The line numbers of a LineData text ("1,2,3"): valid ones once each; none gives all lines.</summary>
        public static List<int> ParseLines(string lineData)
        {
            var lines = new List<int>();
            foreach (string part in (lineData ?? "").Split(','))
                if (int.TryParse(part.Trim(), out int l) && l >= 1 && l <= MaxLines && !lines.Contains(l)) lines.Add(l);
            return lines.Count > 0 ? lines : Enumerable.Range(1, MaxLines).ToList();
        }

        /// <summary>Draws the 15 cells, row by row (cell = row * 5 + column).</summary>
        public static List<int> Draw(Random random)
        {
            int total = Weights.Sum();
            var slots = new List<int>();
            for (int i = 0; i < Rows * Columns; i++)
            {
                int roll = random.Next(total), symbol = 0;
                while (roll >= Weights[symbol]) roll -= Weights[symbol++];
                slots.Add(symbol + 1);
            }
            return slots;
        }

        /// <summary>What the symbols pay on the given lines at the line bet.</summary>
        public static VQZOutcome Evaluate(IList<int> slots, IEnumerable<int> lines, long lineBet)
        {
            var outcome = new VQZOutcome();
            foreach (int line in lines)
            {
                int[] rows = Lines[line - 1];
                int symbol = slots[rows[0] * Columns];
                if (symbol == BonusSymbol || symbol == FreeSymbol) continue;
                int count = 1;
                while (count < Columns && slots[rows[count] * Columns + count] == symbol) count++;
                if (count < 3) continue;
                var win = new VQZLineWin { LineID = line, Symbol = symbol, Count = count };
                for (int c = 0; c < count; c++) win.Cells.Add(rows[c] * Columns + c);
                if (symbol == JackpotSymbol && count == Columns) outcome.Jackpots++;
                else
                {
                    win.Prize = Paytable[symbol - 1][count - 3] * lineBet;
                    outcome.LinePrize += win.Prize;
                }
                outcome.Lines.Add(win);
            }
            int bonus = slots.Count(s => s == BonusSymbol), free = slots.Count(s => s == FreeSymbol);
            outcome.BonusPicks = bonus >= 3 ? bonus : 0;
            outcome.FreeSpins = free >= 3 ? FreeSpins[Math.Min(free, 5) - 3] : 0;
            return outcome;
        }

        public static string PrizesData(VQZOutcome o) { return string.Join(";", o.Lines.Select(w => w.LineID + "," + w.Prize)); }

        public static string PositionData(VQZOutcome o) { return string.Join(",", o.Lines.SelectMany(w => w.Cells).Distinct().OrderBy(c => c)); }

        /// <summary>
        /// One line of the client's trial data: a spin drawn and paid by these rules in the trial
        /// room on all lines, as a GamePlayer. Trial play has no server, so only the lines pay.
        /// Farm's trial reads the same file, and its SpinData takes the win as PayLinePrizeValue.
        /// </summary>
        public static object TrialSpin(Random random)
        {
            long lineBet = LineBet(TrialRoom);
            List<int> slots = Draw(random);
            VQZOutcome o = Evaluate(slots, Enumerable.Range(1, MaxLines), lineBet);
            o.Lines.RemoveAll(w => w.Prize == 0);
            return new
            {
                MoneyType = 1, TotalLine = MaxLines, BetValue = lineBet, RoomID = TrialRoom,
                SlotInfo = new { },
                SpinData = new
                {
                    SlotsData = string.Join(",", slots), PrizesData = PrizesData(o), PositionData = PositionData(o),
                    TotalBetValue = MaxLines * lineBet, TotalPrizeValue = o.LinePrize, PayLinePrizeValue = o.LinePrize,
                },
                X2Game = new { }, BonusGame = new { },
            };
        }
    }
}
