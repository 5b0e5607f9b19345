// Play on the board, through the MAIN scene as the host builds it, reached from the menu.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoardTests
{
    static Vector3 Home(int seat, int n) { return GlobalStorage.instance.playerPositions[seat][n]; }

    static string Face(int seat) { return UIManager.instance.dice[seat].sprite.name; }

    /// <summary>
    /// Checks the board set up for each colour choice, for two seats, and for three local seats
    /// started from the menu.
    /// </summary>
    [Fact]
    public void EachSeatCountAndColourSetsUpTheBoard()
    {
        foreach (string colour in new[] { "R", "B", "G", "Y" })
        {
            Game.FirstRun();
            Game.Board(1, 4, colour);
            // Place of the chosen colour in the order R, B, G, Y: choosing G gives 2, so the
            // board's z rotation must be -180 and seat 0's chips green.
            int turns = Array.IndexOf(new[] { "R", "B", "G", "Y" }, colour);
            Assert.Equal(-90f * turns, UIManager.instance.gameBoardTransform.localRotation.eulerAngles.z);
            Assert.Equal(new[] { Color.red, Color.blue, Color.green, Color.yellow }[turns], Game.Chip(0, 0).transform.GetChild(1).GetComponent<SpriteRenderer>().color);
            // Whatever the colour, every chip of all four seats begins on its home slot in its
            // seat's colour, which sits on the SpriteRenderer of the chip's second child.
            for (int seat = 0; seat < 4; seat++)
                for (int n = 0; n < 4; n++)
                {
                    Player chip = Game.Chip(seat, n);
                    Assert.Equal(Home(seat, n), chip.transform.position);
                    Assert.Equal(GlobalStorage.instance.playerColors[seat], chip.transform.GetChild(1).GetComponent<SpriteRenderer>().color);
                }
        }

        // With two seats and G chosen, seat 1 gets red, and no chip of seat 2 exists (chips are
        // named P, seat, K, chip number).
        Game.FirstRun();
        Game.Board(1, 2, "G");
        Assert.Equal(new Vector3(1.214f, 1.927f, 0f), Game.Chip(1, 0).transform.position);
        Assert.Equal(Color.green, Game.Chip(0, 0).transform.GetChild(1).GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.red, Game.Chip(1, 0).transform.GetChild(1).GetComponent<SpriteRenderer>().color);
        Assert.Null(Game.Find("P2K0"));

        Game.FirstRun();
        Game.Live<MenuHandler>().LocalMultiplayer();
        Game.Live<MenuHandler>().ThreeP();
        Game.Live<MenuHandler>().LocalMPlayerNext();
        // One frame after the menu choice the game has not started yet.
        Engine.Frame();
        Assert.Equal(-1, Game.Turn());
        // The turn is still -1 at 0.9 seconds and 0 at 1.1, so the first turn begins between these
        // two waits.
        Game.Wait(0.9f);
        Assert.Equal(-1, Game.Turn());
        Game.Wait(0.2f);
        Assert.Equal(0, Game.Turn());
        Assert.True(Game.Find("TurnIndicator0").activeSelf);
        // Local seats get default names numbered from 1, and a three-seat game has no chips for
        // seat 3.
        Assert.Equal(new[] { "Player 1", "Player 2", "Player 3" }, UIManager.instance.playerNameTexts.Take(3).Select(t => t.text));
        Assert.Null(Game.Find("P3K0"));
    }

    /// <summary>
    /// A throw counts only on the area of the seat whose turn it is; the face then makes that
    /// seat's movable chips spin until one is tapped.
    /// </summary>
    [Fact]
    public void APersonThrowsOnTheirOwnAreaAndMovesASpinningChip()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        // A first Board argument of 2 is the local game, as in the local-game test below; 1 is the
        // game against the computer. Chips are placed by route index.
        Game.Place(0, 0, 10);
        Game.Place(0, 1, 20);
        Game.Dice(3);
        // In a two-seat game seat 1 throws on DiceTap2, so this tap during seat 0's turn starts
        // nothing and chip 0 stays still.
        Game.Tap("DiceTap2");
        Game.Wait(1.3f);
        Assert.False(Game.Chip(0, 0).isRotating);

        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.Equal("dice 3", Face(0));
        Assert.True(Game.Chip(0, 0).isRotating && Game.Chip(0, 1).isRotating);
        // Chip 2 is still in its box, which only a six opens, so the tap does not take it while
        // the placed chip 0 does.
        Assert.False(Game.Tap("P0K2"));
        Assert.True(Game.Tap("P0K0"));
        // The chip goes one square at a time: from 10 to 12 after 0.25 seconds, 13 after a further
        // 0.6.
        Game.Wait(0.25f);
        Assert.Equal(12, Game.Chip(0, 0).GetPositionIndex());
        Game.Wait(0.6f);
        Assert.Equal(13, Game.Chip(0, 0).GetPositionIndex());
        // Index 13 stands on entry 12 of the seat's path list: index i uses entry i - 1, and index
        // 0 is the home slot.
        Assert.Equal(GlobalStorage.instance.playersPathPositions[0][12], Game.Chip(0, 0).transform.position);
        Assert.Equal(20, Game.Chip(0, 1).GetPositionIndex());
        Assert.False(Game.Chip(0, 1).isRotating);
        // A 3 is not a six, so after the move the turn passes to seat 1.
        Assert.Equal(1, Game.Turn());
    }

    /// <summary>
    /// A single movable chip is moved without a tap, and a throw with no movable chip hands the
    /// turn on.
    /// </summary>
    [Fact]
    public void OneChoiceMovesByItselfAndNoChoicePassesTheTurn()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        // Faces are used in throw order across seats: seat 0 gets the 2, seat 1 the 4.
        Game.Dice(2, 4);
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        // All of seat 0's chips are boxed and a 2 opens none, so the turn passes with no tap.
        Assert.Equal(1, Game.Turn());

        Game.Place(1, 0, 5);
        Game.Tap("DiceTap2");
        Game.Wait(2.2f);
        // Seat 1's only chip out goes from 5 to 9 by itself, and the turn returns to seat 0.
        Assert.Equal(9, Game.Chip(1, 0).GetPositionIndex());
        Assert.Equal(0, Game.Turn());
    }

    [Fact]
    public void ASixACaptureOrAFinishThrowsAgain()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        // SquareAt gives seat 1's own index for the point that seat 0's index 19 stands on, so
        // seat 0 lands on this enemy with 10 + 6 + 3.
        Player enemy = Game.Place(1, 0, Game.SquareAt(1, GlobalStorage.instance.playersPathPositions[0][18]));
        Game.Place(0, 0, 10);
        // Index 54 plus the last 3 reaches 57, the finishing square.
        Game.Place(0, 1, 54);
        Game.Dice(6, 3, 3);

        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Game.Tap("P0K0");
        Game.Wait(1.5f);
        // 10 + 6 = 16, and the six keeps the turn with seat 0.
        Assert.Equal(16, Game.Chip(0, 0).GetPositionIndex());
        Assert.Equal(0, Game.Turn());

        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        // Earlier output is collected and dropped, so the next call holds only what this move
        // prints.
        Game.Printed();
        Game.Tap("P0K0");
        Game.Wait(0.7f);
        Assert.Equal(19, Game.Chip(0, 0).GetPositionIndex());
        Assert.Contains("[sound] kill", Game.Printed());
        // The captured chip needs these seconds to travel back; it ends at index 0 on its home
        // slot, no longer out of the box, and the capture keeps the turn.
        Game.Wait(4f);
        Assert.Equal(0, enemy.GetPositionIndex());
        Assert.Equal(Home(1, 0), enemy.transform.position);
        Assert.False(enemy.isOutOfStartBox);
        Assert.Equal(0, Game.Turn());

        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Game.Tap("P0K1");
        Game.Wait(1f);
        // 54 + 3 = 57 finishes chip 1, and the finish keeps the turn too.
        Assert.True(Game.Chip(0, 1).isOnFinalPos);
        Assert.Equal(0, Game.Turn());
    }

    /// <summary>
    /// Two sixes move chip 0 from 10 to 22; the third six shows on the die but no chip spins,
    /// nothing moves, and the turn passes.
    /// </summary>
    [Fact]
    public void AThirdSixInARowMovesNothingAndPassesTheTurn()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        Game.Place(0, 0, 10);
        Game.Dice(6, 6, 6);
        for (int i = 0; i < 2; i++)
        {
            Game.Tap("DiceTap0");
            Game.Wait(1.3f);
            Game.Tap("P0K0");
            Game.Wait(1.5f);
        }
        Assert.Equal(22, Game.Chip(0, 0).GetPositionIndex());
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.Equal("dice 6", Face(0));
        Assert.False(Game.Chip(0, 0).isRotating);
        Assert.Equal(22, Game.Chip(0, 0).GetPositionIndex());
        Assert.Equal(1, Game.Turn());
    }

    /// <summary>
    /// Seat 0's throws with every chip boxed are 1, 2 and then 3; the third is shown as a 6 instead
    /// and lets any of the four chips out.
    /// </summary>
    [Fact]
    public void WithAllChipsInTheBoxTheThirdThrowThatIsNotASixBecomesASix()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        // Seat 0 takes the first, third and fifth faces and seat 1 the second and fourth.
        Game.Dice(1, 1, 2, 1, 3);
        for (int i = 0; i < 2; i++)
        {
            Game.Tap("DiceTap0");
            Game.Wait(1.3f);
            Game.Tap("DiceTap2");
            Game.Wait(1.3f);
        }
        Assert.Equal(0, Game.Turn());
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.Equal("dice 6", Face(0));
        Assert.True(Enumerable.Range(0, 4).All(n => Game.Chip(0, n).isRotating));
        Game.Tap("P0K2");
        Game.Wait(0.5f);
        Assert.Equal(1, Game.Chip(0, 2).GetPositionIndex());
        // A chip let out stands on index 1, the first entry of the seat's path.
        Assert.Equal(GlobalStorage.instance.playersPathPositions[0][0], Game.Chip(0, 2).transform.position);
    }

    /// <summary>
    /// With three seats and every chip of seat 1 on 57, seat 1 has won, so the turn goes from 0
    /// straight to 2 and then back to 0.
    /// </summary>
    [Fact]
    public void TheTurnPassesOnAndSkipsASeatThatHasWon()
    {
        Game.FirstRun();
        Game.Board(2, 3);
        for (int n = 0; n < 4; n++) Game.Place(1, n, 57);
        Game.Dice(2, 2, 2);
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.Equal(2, Game.Turn());
        // With three seats, seat 2 throws on DiceTap2.
        Game.Tap("DiceTap2");
        Game.Wait(1.3f);
        Assert.Equal(0, Game.Turn());
    }

    /// <summary>
    /// Seat 0's 2 hands the turn to the computer, which throws 6, lets exactly one chip out to
    /// index 1, then throws its extra 3 and moves that chip to 4.
    /// </summary>
    [Fact]
    public void TheComputerThrowsAndMovesByItself()
    {
        Game.FirstRun();
        Game.Board(1, 2);
        Game.Dice(2, 6, 3);
        Game.Printed();
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.Equal(1, Game.Turn());
        // Within 1.25 seconds more the computer has thrown.
        Game.Wait(1.25f);
        Assert.Equal("dice 6", Face(1));
        Game.Wait(0.3f);
        Assert.Equal(1, Enumerable.Range(0, 4).Count(n => Game.Chip(1, n).GetPositionIndex() == 1));
        Game.Wait(2f);
        Assert.Equal("dice 3", Face(1));
        Assert.Equal(1, Enumerable.Range(0, 4).Count(n => Game.Chip(1, n).GetPositionIndex() == 4));
        Assert.Equal(0, Game.Turn());
        // Three throws follow the dropped output: seat 0's 2 and the computer's 6 and 3.
        Assert.Equal(3, Game.Printed().Split("[sound] dice throw").Length - 1);
    }

    /// <summary>Seat 0 throws a 2 with every chip in the box, and the computer's seat 1 then throws this face.</summary>
    static void ComputerThrows(int face)
    {
        Game.FirstRun();
        Game.Board(1, 2);
        Game.Dice(2, face);
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
    }

    /// <summary>
    /// With a 3 the computer picks 10 to 13, which lands on the enemy, over 30 to 33; with a 2 it
    /// keeps its chip on 9 and moves the one on 5.
    /// </summary>
    [Fact]
    public void TheComputerCapturesFirstAndOtherwiseLeavesAProtectedSquare()
    {
        ComputerThrows(3);
        Game.Place(1, 0, 10);
        Game.Place(1, 1, 30);
        // The enemy stands on the point of the computer's index 13, so only the chip on 10 can
        // capture.
        Player enemy = Game.Place(0, 0, Game.SquareAt(0, GlobalStorage.instance.playersPathPositions[1][12]));
        Game.Wait(2f);
        Assert.Equal(13, Game.Chip(1, 0).GetPositionIndex());
        Assert.Equal(30, Game.Chip(1, 1).GetPositionIndex());
        Game.Wait(3f);
        Assert.Equal(0, enemy.GetPositionIndex());

        // Index 9 is the star that the sharing test below uses; the chip there stays and 5 goes to
        // 7.
        ComputerThrows(2);
        Game.Place(1, 0, 9);
        Game.Place(1, 1, 5);
        Game.Wait(2f);
        Assert.Equal(9, Game.Chip(1, 0).GetPositionIndex());
        Assert.Equal(7, Game.Chip(1, 1).GetPositionIndex());
    }

    /// <summary>
    /// On a protected square an arriving chip shares instead of capturing: both shrink to half and
    /// sit 0.07 left and right of the point, then regain full size and the centre once alone.
    /// </summary>
    [Fact]
    public void ChipsShareAProtectedSquareShrunkAndGrowBackWhenAlone()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        // Seat 1's chip stands on seat 0's index 9, path entry 8; seat 0's chip at 6 reaches it
        // with the 3.
        Player enemy = Game.Place(1, 0, Game.SquareAt(1, GlobalStorage.instance.playersPathPositions[0][8]));
        Player chip = Game.Place(0, 0, 6);
        Game.Dice(3, 2);
        Game.Tap("DiceTap0");
        Game.Wait(2f);
        Assert.Equal(9, chip.GetPositionIndex());
        Assert.NotEqual(0, enemy.GetPositionIndex());
        Assert.Equal(0.5f, chip.transform.localScale.x);
        Assert.Equal(0.5f, enemy.transform.localScale.x);
        Vector3 square = GlobalStorage.instance.playersPathPositions[0][8];
        Assert.Equal(square + new Vector3(-0.07f, 0f, 0f), chip.transform.position);
        Assert.Equal(square + new Vector3(0.07f, 0f, 0f), enemy.transform.position);
        Assert.Equal(1, Game.Turn());

        // Seat 1's 2 moves its only chip out by itself, leaving seat 0's chip alone on the square.
        Game.Tap("DiceTap2");
        Game.Wait(2f);
        Assert.Equal(1f, chip.transform.localScale.x);
        Assert.Equal(square, chip.transform.position);
        Assert.Equal(1f, enemy.transform.localScale.x);
    }

    /// <summary>
    /// For seats 1 to 3 of a four-seat local game: a finish beside the centre, then an extra throw
    /// onto the star at the seat's index 48, shared with seat 0's chip.
    /// </summary>
    [Fact]
    public void SeatsOneToThreeFinishBesideTheCentreAndSpareAChipOnAStar()
    {
        for (int seat = 1; seat < 4; seat++)
        {
            Game.FirstRun();
            Game.Board(2, 4);
            // Each seat before this one throws a 2 with all chips boxed, handing the turn on; the
            // two 3s are then this seat's.
            Game.Dice(Enumerable.Repeat(2, seat).Concat(new[] { 3, 3 }).ToArray());
            for (int before = 0; before < seat; before++)
            {
                Game.Tap("DiceTap" + before);
                Game.Wait(1.3f);
            }
            // Seat 0's route is the board's own: its square 9 + 13 * seat is the star that is this seat's square 48.
            Player enemy = Game.Place(0, 0, (47 + 13 * seat) % 52 + 1);
            // The formula gives seat 0's squares 9, 22 and 35 for seats 1, 2 and 3; the star's
            // point is read from where the enemy stands.
            Vector3 star = enemy.transform.position;
            Player chip = Game.Place(seat, 0, 45);
            // 45 + 3 = 48 for the spare chip, 54 + 3 = 57 for the finisher.
            Player finisher = Game.Place(seat, 1, 54);

            Game.Tap("DiceTap" + seat);
            Game.Wait(1.3f);
            Game.Tap("P" + seat + "K1");
            Game.Wait(1.5f);
            Assert.True(finisher.isOnFinalPos);
            // The finished chip sits 0.35 from the centre, measured as the sum of the absolute x
            // and y and checked to three decimals.
            Assert.Equal(0.35f, Math.Abs(finisher.transform.position.x) + Math.Abs(finisher.transform.position.y), 3);

            // The finish keeps the turn, so this second throw is the same seat's.
            Game.Tap("DiceTap" + seat);
            Game.Wait(6f);
            Assert.Equal(48, chip.GetPositionIndex());
            // Vector3 == allows a tiny error where Assert.Equal uses the exact Equals, so these
            // positions are compared with ==.
            Assert.True(chip.transform.position == star + new Vector3(-0.07f, 0f, 0f));
            Assert.True(enemy.transform.position == star + new Vector3(0.07f, 0f, 0f));
        }
    }

    /// <summary>
    /// 10 + 3 joins the seat's own chip on the unprotected 13; both shrink, and the turn still
    /// passes.
    /// </summary>
    [Fact]
    public void OwnChipsSharingAnUnprotectedSquareStackShrunk()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        Player first = Game.Place(0, 0, 13);
        Player second = Game.Place(0, 1, 10);
        Game.Dice(3);
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Game.Tap("P0K1");
        Game.Wait(1f);
        Assert.Equal(0.5f, first.transform.localScale.x);
        Assert.Equal(0.5f, second.transform.localScale.x);
        Assert.Equal(1, Game.Turn());
    }

    /// <summary>
    /// Against the computer, seat 0 with three chips on 57 finishes the fourth from 54 with a
    /// single 3, moved without a tap.
    /// </summary>
    [Fact]
    public void FourFinishedChipsWinAndTheComputerGamePaysTheWinner()
    {
        Game.FirstRun();
        Game.Board(1, 2);
        for (int n = 0; n < 3; n++) Game.Place(0, n, 57);
        Game.Place(0, 3, 54);
        Game.Dice(3);
        Game.Printed();
        Game.Tap("DiceTap0");
        Game.Wait(2f);
        Assert.True(Game.Chip(0, 3).isOnFinalPos);
        Assert.Contains("[sound] token enter", Game.Printed());
        Assert.True(UIManager.instance.homeButton.activeSelf);
        Assert.Equal("Player 1 Won", UIManager.instance.playerWonText[0].text);
        // Row one lists the winner and row two the computer; rows for absent seats read "-".
        Assert.Equal(new[] { "You", "Computer1", "-", "-" }, Rows(1));
        Assert.False(UIManager.instance.winPanel.activeSelf);
        // The win panel opens a second after the win, with one play of its animation.
        Game.Wait(1f);
        Assert.True(UIManager.instance.winPanel.activeSelf);
        Assert.Equal(1, UIManager.instance.winChildPanel.GetComponent<Animation>().playCount);
        // A first place in the two-seat game leaves the score at 400, shown as text and carried
        // back to the menu's coin text.
        Assert.Equal(400, ScoreManager.instance.GetCurrentScore());
        Assert.Equal("400", UIManager.instance.scoreText.text);

        // The scene changes only once a frame runs.
        UIManager.instance.ReturnBackToHome();
        Engine.Frame();
        Assert.Equal("MENU", Engine.sceneName);
        Assert.Equal("400", Game.Text("CoinText"));
    }

    /// <summary>
    /// Reads the text in the given column of each winner row; a cell reads "-" when its Text is
    /// disabled, its own object is inactive, or its row is.
    /// </summary>
    static string[] Rows(int column)
    {
        return UIManager.instance.winnerListParent.Select(r => r.transform.GetChild(column).GetComponent<Text>())
            .Select(t => t.enabled && t.gameObject.activeSelf && t.transform.parent.gameObject.activeSelf ? t.text : "-").ToArray();
    }

    /// <summary>
    /// The order of Win calls sets the ranks, and the score follows seat 0's place: 200 when second
    /// of two, 300 when second of four, 400 when first.
    /// </summary>
    [Fact]
    public void RanksAndCreditsFollowTheFinishingOrder()
    {
        Game.FirstRun();
        Game.Board(1, 2);
        UIManager.instance.Win(1);
        Game.Wait(1.1f);
        Assert.Equal(new[] { "Computer1", "You" }, Rows(1).Take(2));
        // Only two rows are used in a two-seat game.
        Assert.False(UIManager.instance.winnerListParent[2].activeSelf);
        Assert.Equal(200, ScoreManager.instance.GetCurrentScore());

        Game.FirstRun();
        Game.Board(1, 4);
        UIManager.instance.Win(2);
        UIManager.instance.Win(0);
        // Two finishers of four do not end the game; the third does, and the remaining seat is
        // ranked fourth.
        Assert.False(UIManager.instance.winPanel.activeSelf);
        UIManager.instance.Win(3);
        Game.Wait(1.1f);
        Assert.Equal(new[] { "Computer2", "You", "Computer3", "Computer1" }, Rows(1));
        // Credits by place: 250, 100, 50 and 0.
        Assert.Equal(new[] { "250", "100", "50", "0" }, Rows(3));
        Assert.Equal(300, ScoreManager.instance.GetCurrentScore());

        Game.FirstRun();
        Game.Board(1, 4);
        UIManager.instance.Win(0);
        UIManager.instance.Win(1);
        UIManager.instance.Win(2);
        Game.Wait(1.1f);
        Assert.Equal(400, ScoreManager.instance.GetCurrentScore());
    }

    /// <summary>
    /// After seat 0 finishes second of four, leaving ranks the two computers still playing last,
    /// marks them "not finished", and leaves the score at 200, not the 300 a second place of four
    /// gave above.
    /// </summary>
    [Fact]
    public void LeavingAfterTheFirstFinishRanksTheRestUnfinishedAndPaysNoPlace()
    {
        Game.FirstRun();
        Game.Board(1, 4);
        UIManager.instance.Win(1);
        UIManager.instance.Win(0);
        Assert.True(UIManager.instance.homeButton.activeSelf);
        UIManager.instance.LeaveGame();
        Game.Wait(1.1f);
        Assert.True(UIManager.instance.winPanel.activeSelf);
        Assert.Equal(new[] { "Computer1", "You", "Computer2", "Computer3" }, Rows(1));
        Assert.Equal(new[] { "-", "-", "not finished", "not finished" }, Rows(4));
        Assert.Equal(200, ScoreManager.instance.GetCurrentScore());
    }

    /// <summary>
    /// The back key opens the escape panel and sets Time.timeScale to 0; No lets the throw finish,
    /// Yes loads the menu and restores the time scale.
    /// </summary>
    [Fact]
    public void TheBackKeyHoldsTheGameUntilNoAndYesGoesToTheMenu()
    {
        Game.FirstRun();
        Game.Board(1, 2);
        Game.Dice(2);
        Game.Tap("DiceTap0");
        Engine.PressKey(KeyCode.Escape);
        Assert.True(UIManager.instance.escapePanel.activeSelf);
        Assert.Equal("Are you sure you want to go back ? You will loose 100 coins.", UIManager.instance.escapeText.text);
        Assert.Equal(0f, Time.timeScale);
        // Each frame then adds FrameTime times 0 to Time.time, so Invoke and WaitForSeconds never
        // fall due, and the turn is still seat 0's after these 3 seconds.
        Game.Wait(3f);
        Assert.Equal(0, Game.Turn());
        UIManager.instance.No();
        Assert.False(UIManager.instance.escapePanel.activeSelf);
        // Once resumed, the 2 with all chips boxed passes the turn to seat 1.
        Game.Wait(1.3f);
        Assert.Equal(1, Game.Turn());

        UIManager.instance.Escape();
        UIManager.instance.Yes();
        // The menu loads at the end of this frame.
        Engine.Frame();
        Assert.Equal("MENU", Engine.sceneName);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Leaving mid-move after a six must not carry the count of sixes into the next game.
    /// </summary>
    [Fact]
    public void AGameLeftWhileAChipMovesAfterASixLeavesTheNextGameClean()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        Game.Place(0, 0, 10);
        Game.Dice(6, 6, 6);
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Game.Tap("P0K0");
        // The chip was tapped after the first six and is still moving when the game is left.
        Engine.PressKey(KeyCode.Escape);
        UIManager.instance.Yes();
        Engine.Frame();
        Assert.Equal("MENU", Engine.sceneName);

        // No FirstRun here: the new game starts from the menu, and the faces left from Dice(6, 6,
        // 6) serve it.
        Game.Board(2, 2);
        Player chip = Game.Place(0, 0, 10);
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.True(chip.isRotating);
        Game.Tap("P0K0");
        Game.Wait(2f);
        Assert.Equal(16, chip.GetPositionIndex());
        // This is a second six; had the left game's six counted, it would be a third in a row and
        // the chip would not spin.
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.Equal("dice 6", Face(0));
        Assert.True(chip.isRotating);
    }

    /// <summary>
    /// For two, three and four local seats every seat throws a 2 on its own area and the turn comes
    /// back to seat 0.
    /// </summary>
    [Fact]
    public void InALocalGameEachSeatThrowsOnItsOwnArea()
    {
        foreach (int seats in new[] { 2, 3, 4 })
        {
            Game.FirstRun();
            Game.Board(2, seats);
            Game.Dice(Enumerable.Repeat(2, seats).ToArray());
            for (int seat = 0; seat < seats; seat++)
            {
                Assert.Equal(seat, Game.Turn());
                // Areas match seats except with two seats, where seat 1 uses DiceTap2.
                Game.Tap("DiceTap" + (seats == 2 && seat == 1 ? 2 : seat));
                Game.Wait(1.3f);
                Assert.Equal("dice 2", Face(seat));
            }
            Assert.Equal(0, Game.Turn());
        }
    }

    /// <summary>
    /// Each step leaves an effect and a sound, a finish adds a win effect and sound, and all
    /// effects are gone 0.8 seconds later; with the sound setting at 0 nothing prints.
    /// </summary>
    [Fact]
    public void StepsAndFinishesPlaySoundsAndLeaveEffects()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        Game.Place(0, 0, 54);
        Game.Dice(3);
        Game.Printed();
        Game.Tap("DiceTap0");
        Game.Wait(1.65f);
        GameObject[] steps = Engine.Objects.Where(o => o.name == "StepEffect(Clone)").ToArray();
        // From 54 a 3 steps on indexes 55, 56 and 57, which stand on path entries 53, 54 and 55.
        Assert.Equal(new[] { 53, 54, 55 }.Select(i => GlobalStorage.instance.playersPathPositions[0][i]), steps.Select(e => e.transform.position));
        // The effects take the seat's colour, red for seat 0 here.
        Assert.All(steps, e => Assert.Equal(Color.red, e.GetComponent<SpriteRenderer>().color));
        Game.Wait(0.2f);
        string printed = Game.Printed();
        Assert.Equal(3, printed.Split("[sound] step").Length - 1);
        Assert.Contains("[sound] token enter", printed);
        Assert.Single(Engine.Objects, o => o.name == "WinEffect(Clone)");
        Game.Wait(0.6f);
        Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("Effect(Clone)"));

        // Sound is turned off in PlayerPrefs, and the next game then prints no sound at all.
        PlayerPrefs.SetInt("sound", 0);
        Game.Restart();
        Game.Board(2, 2);
        Game.Place(0, 0, 10);
        Game.Dice(3);
        Game.Tap("DiceTap0");
        Game.Wait(2f);
        Assert.Equal(13, Game.Chip(0, 0).GetPositionIndex());
        Assert.DoesNotContain("[sound]", Game.Printed());
    }

    /// <summary>
    /// 55 + 2 = 57 is allowed but 55 + 3 = 58 is not, so with a 3 the chip does not spin and the
    /// turn passes.
    /// </summary>
    [Fact]
    public void AChipCannotMovePastSquare57()
    {
        Game.FirstRun();
        Game.Board(2, 2);
        Player chip = Game.Place(0, 0, 55);
        Assert.True(chip.GetMovableStatus(2));
        Assert.False(chip.GetMovableStatus(3));
        Game.Dice(3);
        Game.Tap("DiceTap0");
        Game.Wait(1.3f);
        Assert.False(chip.isRotating);
        Assert.Equal(1, Game.Turn());
    }
}
