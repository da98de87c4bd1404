using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Parser : MonoBehaviour
{
    public InputField inputField;
    public InputField repeats;
    public InputField output;

    public GameObject changerPrefab;

    public Transform content;

    /// <summary>
    /// Static and filled only by Separate; BuildString joins it, so Separate must run first or
    /// inputs is null.
    /// </summary>
    public static List<string> inputs;

    public List<string> sortedArray;

    private List<string> stringList;

    public GameObject nextButton;

    public void Separate()
    {
        // Destroy is deferred to frame end, so old changers still exist this frame.
        ClearContent();   //Очищаем старые объекты
        string command = inputField.text; //Принимаем строку из поля ввода
        char[] split = ", =+-{}[]()\'\\\".:;".ToCharArray();   //Разделители
        // Example: "tp 10,5" gives "tp", " ", "10", ",", "5". Delimiters are kept as their own
        // entries and digit runs are split from text.
        inputs = SplitString(command, split, true, false); //Создаем массив, левых строчек, путем разделения строки разделителями
        for (int i = 0; i < inputs.Count; i++)   //Собираем массив строчек в оригинальном порядке и выводим в лог для дебага
        {
            Debug.LogWarning(inputs[i]);
        }

        for (int i = 0; i < inputs.Count; i++)   //Проходим по каждой левой строке, для поиска в ней чисел
        {
            // Leading or trailing non-digits yield empty strings here, which are dropped below.
            string[] splited = System.Text.RegularExpressions.Regex.Split(inputs[i], @"\D+");  //Ищем в строке числа
            List<string> temp = new List<string>(); //Временный массив для писем
            for (int j = 0; j < splited.Length; j++)  //Проходим по найденным числам
            {
                if (splited[j].Length > 0) //Если такие есть, добавляем их в лист
                {
                    temp.Add(splited[j]);
                }
            }
            if (temp.Count > 0)  //Проверяем, если лист не нулевой
            {
                for (int j = 0; j < temp.Count; j++)  //Добавляем в лист элементы ++j - порядковый номер, i - индекс строки, temp[j] - строка с числом
                {
                    var GO = Instantiate(changerPrefab, content);  //Создаем по чейнджсу на каждое число
                    // Passes the number text, its entry index i and its position j within that
                    // entry.
                    GO.GetComponent<ChangerScript>().InitText(temp[j], i, j);  //Прячем в чейнджс результат
                }
            }
        }
    }

    private void Update()
    {
        // Once shown, the button is never hidden again here, even if the field is cleared.
        if (inputField.text.Length > 0)  //Если в поле ввода есть текст - показываем кнопку
        {
            nextButton.SetActive(true);
        }
    }

    private void ClearContent()
    {
        // Forward indexing works because deferred Destroy leaves childCount unchanged during the
        // loop.
        for (int i = 0; i < content.childCount; i++)  //Чистим всех детей
        {
            Destroy(content.GetChild(i).gameObject);
        }
    }

    public List<string> SplitString(string stringToSplit, char[] delimiters, bool includeDelimiter, bool trimEnds)
    {
        int start = -1;
        // A new list on every call; Adder writes into it, and it is the list returned.
        stringList = new List<string>();
        StringBuilder myString = new StringBuilder();

        while (++start < stringToSplit.Length)
        {
            myString.Append(stringToSplit[start]);

            foreach (char delimiter in delimiters)
            {
                if (stringToSplit[start] == delimiter)
                {
                    // The delimiter was appended above; take it back off before flushing the
                    // pending text.
                    myString.Remove(myString.Length - 1, 1);

                    if (trimEnds)
                    {
                        // With trimming, the text is added even when empty and the delimiter
                        // itself is dropped.
                        stringList.Add(myString.ToString().Trim());
                    }
                    else
                    {
                        if (myString.Length > 0)
                        {
                            Adder(myString.ToString());
                            myString.Clear();
                        }
                        myString.Append(stringToSplit[start]);
                        Adder(myString.ToString());
                    }
                    myString.Clear();
                    break;
                }
            }
        }

        if (myString.Length > 0)
        {
            Adder(myString.ToString());
            myString.Clear();
        }
        return stringList;
    }

    public void BuildString()
    {
        output.text = "";
        // Throws FormatException on empty or non-numeric text; zero or negative gives no lines.
        int rep = int.Parse(repeats.text, System.Globalization.NumberStyles.AllowLeadingSign);
        for (int j = 0; j < rep; j++)
        {
            // Searches the whole scene, not only content. Every changer steps once per line, so
            // line n follows n calls.
            ChangerScript[] changers = FindObjectsOfType<ChangerScript>(); //Делаем копию
            for (int i = 0; i < changers.Length; i++)
            {
                changers[i].CopyWithUp();
            }
            string temp = "";
            for (int i = 0; i < inputs.Count; i++)   //Собираем массив строчек в оригинальном порядке и выводим в лог для дебага
            {
                temp += inputs[i];

            }
            temp += "\n";
            output.text +=  temp;
            Debug.Log(temp);
        }
    }

    /// <summary>
    /// Splits into alternating digit and non-digit runs: "ab12c" gives "ab", "12", "c". Callers
    /// never pass an empty string, which would throw on myString[0].
    /// </summary>
    private void Adder(string myString)
    {
        StringBuilder tempString = new StringBuilder();
        int i = -1;
        bool flag = !char.IsDigit(myString[0]);
        while (++i < myString.Length)
        {
            if (flag)
            {
                if (!char.IsDigit(myString[i]))
                {
                    tempString.Append(myString[i]);
                }
                else
                {
                    if (tempString.Length > 0)
                    {
                        stringList.Add(tempString.ToString());
                        tempString.Clear();
                        tempString.Append(myString[i]);
                        flag = false;
                    }
                }
            }
            else
            {
                if (char.IsDigit(myString[i]))
                {
                    tempString.Append(myString[i]);
                }
                else
                {
                    if (tempString.Length > 0)
                    {
                        stringList.Add(tempString.ToString());
                        tempString.Clear();
                        tempString.Append(myString[i]);
                        flag = true;
                    }
                }
            }
        }

        if (tempString.Length > 0)
        {
            stringList.Add(tempString.ToString());
        }
    }
}
