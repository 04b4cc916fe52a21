using UnityEngine;
using TMPro;

/// <summary>
/// A yes/no box: the confirm and negate buttons hide it and run their action (either may be null).
/// </summary>
public class QuestionBox : MonoBehaviour
{
    public TextMeshProUGUI questionLabel;
    public TextMeshProUGUI confirmLabel;
    public TextMeshProUGUI negateLabel;
    System.Action yesAction;
    System.Action noAction;

    public void EnableBox(string Question, System.Action iYesAction, System.Action iNoAction, string ConfirmText, string NegateText)
    {
        questionLabel.text = Question;
        confirmLabel.text = ConfirmText;
        negateLabel.text = NegateText;
        yesAction = iYesAction;
        noAction = iNoAction;
        gameObject.SetActive(true);
    }

    public void Confirm()
    {
        Answer(yesAction);
    }

    public void Negate()
    {
        Answer(noAction);
    }

    void Answer(System.Action action)
    {
        yesAction = null;
        noAction = null;
        gameObject.SetActive(false);
        if (action != null)
        {
            action();
        }
    }
}
