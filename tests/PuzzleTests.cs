/*
 * Tests the keypad and lock puzzles built from UI objects, each of which ends by enabling a hidden
 * door through EnableObjectClient. Keypad and Lock assemble the puzzle inside Play and step one
 * frame, so its setup runs before any input. The fields kc, lc, door and ui carry those objects
 * into the test body. Code reads the keypad's private correctCode, so tests type the current
 * answer even after a reset draws new codes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

public class PuzzleTests : GameTest
{
    KeypadController kc;
    GameObject door;

    void Keypad()
    {
        Play(() =>
        {
            Gc();
            Transform panel = Go("keypadPanel").transform;
            kc = Add<KeypadController>("keypad", panel);
            kc.keypadDisplayText = Label("display", panel);
            kc.attemptsText = Label("attempts", panel);
            kc.pinCodeTextPrefab = MakePrefab(Go("pin", null, typeof(RectTransform), typeof(Text))).GetComponent<Text>();
            kc.pinCodesDisplayText = Label("pins", panel);
            kc.totalAttempts = 2;
            kc.totalCodesToDisplay = 3;
            // Buttons k0 to k9 sit at indexes 0 to 9, and each calls PINCode with its own digit.
            kc.keypadButtons = Enumerable.Range(0, 10).Select(d => Btn("k" + d, panel, b => kc.PINCode(d))).ToArray();
            Opens(kc.gameObject);
        });
        Step();
    }

    void Opens(GameObject g)
    {
        EnableObjectClient open = g.AddComponent<EnableObjectClient>();
        // The door starts inactive, so activeSelf later shows that the puzzle opened it.
        open.ObjectForAction = door = Off("door");
        open.EnableObject = true;
    }

    int Code => (int)Field(kc, "correctCode");

    string Shown => kc.keypadDisplayText.text;

    void Enter(object code)
    {
        // Each digit maps to its button by char arithmetic: '7' - '0' is 7.
        foreach (char c in code.ToString()) Click(kc.keypadButtons[c - '0']);
    }

    // The codes stack from y 40 down by 50; the answer is one of them.
    void CodesShown()
    {
        string[] pins = kc.pinCodesDisplayText.transform.Cast<Transform>()
            .Select(t => t.GetComponent<Text>().text + "@" + ((RectTransform)t).anchoredPosition.y).ToArray();
        // Substring(4) drops four characters of code text, so "4821@40" becomes "@40" and only the
        // positions are compared.
        Assert.Equal(new[] { "@40", "@-10", "@-60" }, pins.Select(p => p.Substring(4)));
        Assert.Contains(Code + "@", string.Join(" ", pins));
    }

    [Fact]
    public void KeypadShowsCodesAndTheRightOneOpensTheDoor()
    {
        Keypad();
        CodesShown();
        Enter(Code);
        Assert.Equal("Code Accepted", Shown);
        // Accepted input disables the buttons, and 0.6 s later the door is on and the keypad's
        // parent panel is off.
        Assert.False(kc.keypadButtons[0].interactable);
        Run(0.6f);
        Assert.True(door.activeSelf && !kc.transform.parent.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void WrongCodesCostAttemptsLockOutAndLoseUntilReset()
    {
        Keypad();
        // Picks a four-digit code that differs from the answer.
        string wrong = Code == 1234 ? "4321" : "1234";
        Enter(98);
        kc.ClearPIN();
        // Clearing after 98 shows that entry starts fresh, because 12 is displayed alone.
        Enter(12);
        Assert.Equal("12", Shown);
        kc.ClearPIN();
        Enter(wrong);
        // A wrong full code costs one attempt and blocks the buttons, and Click reports false on a
        // blocked button.
        Assert.Equal("Wrong Code Entered Attempts: 1", Shown + " " + kc.attemptsText.text);
        Assert.False(Click(kc.keypadButtons[1]));
        Run(1.1f);
        // After about a second the display returns to the blank four-slot prompt.
        Assert.Equal("_ _ _ _", Shown);
        Enter(wrong);
        // With totalAttempts 2, the second wrong code locks the keypad. 2.1 s later the lose panel
        // shows and every button is disabled.
        Assert.Equal("Attempts Limit Exceeded.\n System Locked.", Shown);
        Run(2.1f);
        Assert.True(gc.losePanel.activeSelf && !kc.keypadButtons.Any(b => b.interactable));

        // Reset restores the attempt count and fresh codes, and the new answer is accepted.
        kc.Reset();
        Step();
        Assert.Equal("Attempts: 2", kc.attemptsText.text);
        CodesShown();
        Enter(Code);
        Assert.Equal("Code Accepted", Shown);
        NoErrors();
    }

    LockController lc;
    GameObject ui;

    void Lock()
    {
        Play(() =>
        {
            Gc();
            ui = Go("lockUI", Go("LockCanvas").transform);
            lc = Go("lockButton", ui.transform, typeof(Button)).AddComponent<LockController>();
            lc.Target = Go("target", ui.transform, typeof(Button), typeof(Image), typeof(Animator));
            // The lock button's click is wired here to Up.
            lc.GetComponent<Button>().onClick.AddListener(lc.Up);
            Go("pin", lc.Target.transform, typeof(Animator), typeof(BoxCollider), typeof(Image), typeof(GoliTrigger));
            lc.touchMe = Go("touchMe");
            lc.timerText = Label("timer");
        });
        Step();
    }

    [Fact]
    public void PinUpAndFiveMarblesUnlockTheDoor()
    {
        Lock();
        GameObject pin = lc.Target.transform.GetChild(0).gameObject;
        Opens(pin);
        // Pin's collider and image, target's image, touchMe and button: swapped while the pin is up.
        System.Func<string> state = () => string.Concat(new[] { pin.GetComponent<BoxCollider>().enabled, pin.GetComponent<Image>().enabled,
            lc.Target.GetComponent<Image>().enabled, lc.touchMe.activeSelf, lc.GetComponent<Button>().interactable }.Select(b => b ? 1 : 0));
        // state reads 1 for on. While the pin is up, the pin's collider and image are on, and the
        // target image, touchMe and the button are off.
        Assert.True(Click(lc.GetComponent<Button>()));
        Assert.Equal("11000", state());
        Assert.Equal("Up", pin.GetComponent<Animator>().currentState);
        for (int i = 0; i < 6; i++)
        {
            GameObject marble = Box("goli", "Goli", typeof(Animation));
            EnterTrigger(marble, pin);
            Assert.True(marble.GetComponent<Animation>().isPlaying && !marble.GetComponent<BoxCollider>().enabled);
            // Logged is cumulative, so it turns true at the fifth marble (i 4) and stays true.
            // Each marble plays its animation and loses its collider.
            Assert.Equal(i >= 4, Logged("unlocked"));
        }
        // The sixth marble must not log again. 1.5 s after unlocking, the door is open, the UI is
        // hidden and every flag in state has flipped.
        Run(1.5f);
        Assert.True(door.activeSelf && !ui.activeSelf);
        Assert.Equal("00111", state());
        Assert.Single(EngineHost.Logged, "unlocked");
    }

    [Fact]
    public void LockTimerRunningOutLosesOnce()
    {
        Lock();
        Run(10f);
        // After 10 s the timer reads 50, so it started at 60, and running 53 s more passes zero.
        Assert.Equal("Time Left: 50", lc.timerText.text);
        Run(53f);
        Assert.True(gc.losePanel.activeSelf && !ui.activeSelf);
        // Losing is logged only once, although time runs 3 s past zero.
        Assert.Single(EngineHost.Logged, "GameOver");
    }
}
