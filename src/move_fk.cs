/*
 * Runs a 3x3 sliding-tile puzzle: tiles 1 to 9 sit under btnRoot with 9 as the gap, and markers 1
 * to 9 under posRoot give the slot positions. init deals a solvable shuffle, places the tiles, and
 * parks marker 9 on the gap so that it tracks the gap from then on. Click1 moves a tile that sits
 * next to the gap through move1, and check calls onOpen once list matches btnList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class move_fk : baseGuizi
{
    int[, ] btnList;
    /// <summary>
    /// Current layout; list[row, col] holds the tile number in that cell, and 9 marks the gap.
    /// </summary>
    int[, ] list;
    Transform btnRoot;
    Transform PosRoot;
    bool isOver;
    bool isInit;
    /// <summary>
    /// Starting position of marker 9, read in Start before init moves it; init puts it back each
    /// time so slot 9 can be found at its own place.
    /// </summary>
    Vector3 oldPos;
    // Use this for initialization
    void Start()
    {
        btnList = new int[, ] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } };
        list = new int[, ] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } };
        btnRoot = transform.Find("btnRoot");
        PosRoot = transform.Find("posRoot");
        oldPos = PosRoot.Find("9").localPosition;
        init();
    }
    /// <summary>
    /// On the first enable OnEnable runs before Start while isInit is still false, so the first
    /// deal comes from Start and only later re-enables reshuffle.
    /// </summary>
    void OnEnable()
    {
        if (isInit)
        {
            init();
        }
    }
    void init()
    {
        // This reset must come before the placement loop, which reads slot 9's position through
        // marker 9.
        PosRoot.Find("9").localPosition = oldPos;
        System.Collections.ArrayList array = new System.Collections.ArrayList();
        for (int i = 0; i < 9; i++)
        {
            array.Add(i + 1);
        }
        array = RandomSort(array);
        // On a 3x3 grid a deal is solvable only with an even number of inversions among tiles
        // 1-8, so an odd deal swaps two tiles that are not the gap.
        int inversions = 0;
        for (int i = 0; i < 9; i++)
        {
            for (int j = i + 1; j < 9; j++)
            {
                if ((int)array[i] != 9 && (int)array[j] != 9 && (int)array[i] > (int)array[j])
                {
                    inversions++;
                }
            }
        }
        if (inversions % 2 == 1)
        {
            // If the gap is at index 0 or 1, indices 2 and 3 are swapped, otherwise 0 and 1;
            // either pair holds two real tiles, and swapping two adjacent values changes the
            // inversion count by exactly one, making it even.
            int a = GetIndex(9, array) < 2 ? 2 : 0;
            object temp = array[a];
            array[a] = array[a + 1];
            array[a + 1] = temp;
        }
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                list[i, j] = (int)array[i * 3 + j];
            }
        }

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                print(list[i, j]);
                // Tile list[i, j] goes to slot i*3+j+1, e.g. cell (1, 2) to slot 6; this includes
                // the child named 9, so btnRoot needs children 1 to 9.
                btnRoot.Find(list[i, j] + string.Empty).localPosition = PosRoot.Find((i * 3 + j + 1) + string.Empty).localPosition;
            }
        }
        isInit = true;
        int index = getINdexNumb(9);
        if (index == -1)
        {
            return;
        }
        PosRoot.Find("9").localPosition = PosRoot.Find((index + 1) + string.Empty).localPosition;
    }
    int getINdexNumb(int numb)
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (list[i, j] == numb)
                {
                    return i * 3 + j;
                }
            }
        }
        return -1;
    }
    bool isInList(int numb)
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (list[i, j] == numb)
                {
                    return true;
                }
            }
        }
        return false;
    }
    int[] GetIndex(int numb)
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (list[i, j] == numb)
                {
                    return new int[] { i, j };
                }
            }
        }
        print(123123123);
        return null;
    }
    public void Click1(GameObject go)
    {
        if (isOver)
        {
            return;
        }
        int btn = int.Parse(go.name);
        int[] index = GetIndex(btn);
        if (index == null)
        {
            return;
        }
        // Checks left, right, up, then down for the gap; e.g. a tile at (1, 1) with the gap at (1,
        // 0) takes the first branch, and a tile with no adjacent gap does nothing.
        if (index[1] - 1 >= 0 && list[index[0], index[1] - 1] == 9)
        {
            move1(go.transform, index, new int[] {
                index[0],
                index[1] - 1
            });
        }
        else if (index[1] + 1 < 3 && list[index[0], index[1] + 1] == 9)
        {
            move1(go.transform, index, new int[] {
                index[0],
                index[1] + 1
            });
        }
        else if (index[0] - 1 >= 0 && list[index[0] - 1, index[1]] == 9)
        {
            move1(go.transform, index, new int[] {
                index[0] - 1,
                index[1]
            });

        }
        else if (index[0] + 1 < 3 && list[index[0] + 1, index[1]] == 9)
        {
            move1(go.transform, index, new int[] {
                index[0] + 1,
                index[1]
            });

        }
    }
    void move1(Transform tr, int[] star, int[] target)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // The tile's position is saved so marker 9 can jump at once onto the cell the tile leaves,
        // while the tile glides to the old gap over 0.3 seconds.
        Vector3 pos = tr.localPosition;
        tr.DOLocalMove(PosRoot.Find(list[target[0], target[1]] + string.Empty).localPosition, 0.3f);
        PosRoot.Find(list[target[0], target[1]] + string.Empty).localPosition = pos;

        list[star[0], star[1]] = 9;
        list[target[0], target[1]] = int.Parse(tr.name);
        check();
    }
    void check()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (list[i, j] != btnList[i, j])
                {
                    return;
                }
            }
        }
        onOpen();
    }
    int GetIndex(int key, System.Collections.ArrayList ar)
    {
        for (int i = 0; i < ar.Count; i++)
        {
            if (key == (int)ar[i])
            {

                return i;
            }
        }
        return -1;
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Builds a permutation by drawing random indices and keeping only unseen ones until every
    /// index is used; duplicate values survive because indices, not values, are checked.
    /// </summary>
    public System.Collections.ArrayList RandomSort(System.Collections.ArrayList array)
    {
        int length = array.Count;
        List<int> randomIndex = new List<int>();
        System.Collections.ArrayList temp = new System.Collections.ArrayList();
        System.Random rand = new System.Random();

        while (randomIndex.Count < length)
        {
            int randomValue = rand.Next(0, length);
            if (!randomIndex.Contains(randomValue))
            {
                randomIndex.Add(randomValue);
                temp.Add(array[randomValue]);
            }
        }
        return temp;
    }
}
