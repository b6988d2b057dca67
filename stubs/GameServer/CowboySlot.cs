// Stand-in game backend: the rules of the Cowboy slot. Five reels of three rows are drawn cell by
// cell from declared weights; 25 paylines pay three, four or five of a kind from the left by the
// declared paytable; symbol 1 five on a line wins the jackpot, and the scatters 2 (bonus round)
// and 3 (free spins) count anywhere. The hub and the trial data both use these rules.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>One winning line: its number (1..25), the symbol, how many in a row, and the prize.</summary>
    public class CowboyLineWin
    {
        public int LineID;
        public int Symbol;
        public int Count;
        public long Prize;
        /// <summary>The cells (0..14, row * 5 + column) that the win is made of.</summary>
        public List<int> Cells = new List<int>();
    }

    /// <summary>What a spin's symbols give.</summary>
    public class CowboyOutcome
    {
        public List<CowboyLineWin> Lines = new List<CowboyLineWin>();
        /// <summary>What the lines pay, the jackpot line left out.</summary>
        public long LinePrize;
        public bool Jackpot;
        public int BonusSymbols;
        public int FreeSymbols;
        /// <summary>The free spins won: none under three free-spin symbols.</summary>
        public int FreeSpins;
        public bool Bonus;
        /// <summary>A jackpot symbol in the middle reel adds an item to the accumulate meter.</summary>
        public bool AccumulateItem;
    }

    public static class CowboySlot
    {
        public const int GameId = 203;
        public const int Rows = 3;
        public const int Columns = 5;
        public const int JackpotSymbol = 1;
        public const int BonusSymbol = 2;
        public const int FreeSymbol = 3;
        public const int MaxLines = 25;
        /// <summary>A win of this many line bets is a big win.</summary>
        public const int BigWin = 100;
        /// <summary>Items that fill the accumulate meter.</summary>
        public const int AccumulateItems = 9;

        /// <summary>The line bet of rooms 1 to 5.</summary>
        public static readonly long[] RoomBets = { 100, 1000, 5000, 10000, 20000 };

        /// <summary>Each symbol's weight in the draw of one cell, symbols 1 to 11.</summary>
        public static readonly int[] Weights = { 3, 6, 6, 6, 7, 8, 9, 10, 11, 12, 13 };

        /// <summary>
        /// Line bets paid for three, four and five of a kind, symbols 1 to 11. The scatters 2 and 3
        /// pay nothing on a line; five jackpot symbols win the jackpot instead.
        /// </summary>
        public static readonly int[][] Paytable =
        {
            new[] { 100, 500, 0 },
            new[] { 0, 0, 0 },
            new[] { 0, 0, 0 },
            new[] { 100, 400, 2000 },
            new[] { 80, 300, 1000 },
            new[] { 60, 200, 800 },
            new[] { 50, 150, 600 },
            new[] { 40, 120, 500 },
            new[] { 30, 100, 400 },
            new[] { 25, 75, 300 },
            new[] { 20, 50, 250 },
        };

        /// <summary>
        /// The row of each reel, for lines 1 to 25 (row 0 at the top), as the client's DrawLine
        /// draws them.
        /// </summary>
        public static readonly int[][] Lines =
        {
            new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 2, 1, 0, 1, 2 }, new[] { 0, 1, 2, 1, 0 },
            new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 }, new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 2, 1, 0, 1 },
            new[] { 1, 0, 1, 2, 1 }, new[] { 0, 1, 1, 1, 0 }, new[] { 2, 1, 1, 1, 2 }, new[] { 0, 1, 0, 1, 0 }, new[] { 2, 1, 2, 1, 2 },
            new[] { 1, 1, 0, 1, 1 }, new[] { 1, 1, 2, 1, 1 }, new[] { 0, 0, 2, 0, 0 }, new[] { 2, 2, 0, 2, 2 }, new[] { 0, 2, 2, 2, 0 },
            new[] { 2, 0, 0, 0, 2 }, new[] { 1, 0, 2, 0, 1 }, new[] { 1, 2, 0, 2, 1 }, new[] { 0, 2, 0, 2, 0 }, new[] { 2, 0, 2, 0, 2 },
        };

        /// <summary>The free spins won with three, four and five free-spin symbols.</summary>
        public static readonly int[] FreeSpins = { 5, 10, 15 };

        /// <summary>The room's line bet; a room outside 1..5 is room 1.</summary>
        public static long LineBet(int room)
        {
            return RoomBets[Room(room) - 1];
        }

        public static int Room(int room)
        {
            return room >= 1 && room <= RoomBets.Length ? room : 1;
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

        /// <summary>What the symbols pay on the first lines at the line bet.</summary>
        public static CowboyOutcome Evaluate(IList<int> slots, int lines, long lineBet)
        {
            var outcome = new CowboyOutcome();
            for (int n = 0; n < Math.Min(Math.Max(lines, 1), MaxLines); n++)
            {
                int[] rows = Lines[n];
                int symbol = slots[rows[0] * Columns];
                if (Paytable[symbol - 1].All(p => p == 0) && symbol != JackpotSymbol) continue;
                int count = 1;
                while (count < Columns && slots[rows[count] * Columns + count] == symbol) count++;
                if (count < 3) continue;
                var win = new CowboyLineWin { LineID = n + 1, Symbol = symbol, Count = count };
                for (int c = 0; c < count; c++) win.Cells.Add(rows[c] * Columns + c);
                if (symbol == JackpotSymbol && count == Columns)
                {
                    outcome.Jackpot = true;
                }
                else
                {
                    win.Prize = Paytable[symbol - 1][count - 3] * lineBet;
                    outcome.LinePrize += win.Prize;
                }
                outcome.Lines.Add(win);
            }
            outcome.BonusSymbols = slots.Count(s => s == BonusSymbol);
            outcome.FreeSymbols = slots.Count(s => s == FreeSymbol);
            outcome.Bonus = outcome.BonusSymbols >= 3;
            outcome.FreeSpins = outcome.FreeSymbols >= 3 ? FreeSpins[Math.Min(outcome.FreeSymbols, 5) - 3] : 0;
            outcome.AccumulateItem = Enumerable.Range(0, Rows).Any(r => slots[r * Columns + 2] == JackpotSymbol);
            return outcome;
        }
    }
}
