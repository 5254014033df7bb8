/*
 * Lets the player edit their name. The field shows the profile name as placeholder, rejects spaces
 * and names over 15 characters while typing, and stores the result in the profile when the field
 * loses focus.
 */
using UnityEngine;
using TMPro;

public class PlayerNameSaver : MonoBehaviour
{
    private LocalPlayerProxy m_playerProxy;
    public TMP_InputField NameInputField;
    public TextMeshProUGUI PlaceholderText;

    private void OnEnable()
    {
        if (!m_playerProxy)
        {
            m_playerProxy = FindObjectOfType<LocalPlayerProxy>();
        }
        PlaceholderText.text = m_playerProxy.LocalPlayerProfile.playerName;
    }

    private void Start()
    {
        NameInputField.onValueChanged.AddListener((s) => {
            SetNewName();
        });
        NameInputField.onDeselect.AddListener((s) => {
            SaveName(NameInputField.text);
        });
    }

    private void SetNewName()
    {
        // Each check trims only the final character and re-reads the field, so both checks can
        // trim once in the same call.
        if (NameInputField.text.Contains(" "))
        {
            RemoveLastCharacter(NameInputField.text);
        }
        if (NameInputField.text.Length > 15)
        {
            RemoveLastCharacter(NameInputField.text);
        }
    }
    private void RemoveLastCharacter(string value)
    {
        value = value.Substring(0, value.Length - 1);
        NameInputField.text = value;
    }

    private void SaveName(string newName)
    {
        // An empty entry restores the profile name instead of saving it.
        if (newName == string.Empty)
        {
            NameInputField.text = m_playerProxy.LocalPlayerProfile.playerName;
        }
        else
        {
            m_playerProxy.LocalPlayerProfile.playerName = NameInputField.text;
        }
    }
}
