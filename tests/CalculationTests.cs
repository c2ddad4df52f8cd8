/*
 * Checks Calculation's number rules on their own by calling CalcDMG and AdrenalineCalc directly
 * with a class, a five-entry skill mask and an attack code. Many draws are sampled so that misses
 * and crits both turn up. A hit must stay in its class range scaled by 1, 1.1 or 1.2 for codes 1
 * to 3, and a heal comes back negative. The assembly attribute below turns off parallel runs for
 * every test class, because they all share the stub engine's static object list, clock and random
 * generator.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CalculationTests
{
    // Calculation sits on the fight's GM object, beside GM, whose showCrit it sets.
    static Calculation OnGM()
    {
        // The static handler outlives each test, so it is cleared before a fresh one is made.
        GameHandler.CHHelper = null;
        new GameObject("GameHandler").AddComponent<GameHandler>();
        var gm = new GameObject("GM");
        gm.AddComponent<GM>();
        return gm.AddComponent<Calculation>();
    }

    static bool[] Skill(int index)
    {
        var skills = new bool[5];
        if (index >= 0) skills[index] = true;
        return skills;
    }

    [Fact]
    public void DamageStaysInTheClassRangeRaisedByTheAttackCodeAndAMissGivesNothing()
    {
        var calc = OnGM();
        var ranges = new[] { calc.c1DmgRange, calc.c2DmgRange, calc.c3DmgRange };
        var raise = new[] { 0, 1, 1.1, 1.2 };
        bool missed = false, crit = false;
        for (int playerClass = 1; playerClass <= 3; playerClass++)
            for (int code = 1; code <= 3; code++)
                for (int i = 0; i < 300; i++)
                {
                    int hit = calc.CalcDMG(playerClass, Skill(-1), code);
                    missed |= hit == 0;
                    // The upper bound uses max - 1 because the stub's Random.Range never returns
                    // max. With a range of 10 to 20 and code 3 this allows 12 to 23: the floor of
                    // 12 and the ceiling of 19 × 1.2 = 22.8.
                    if (hit != 0)
                        Assert.InRange(hit, Math.Floor(ranges[playerClass - 1][0] * raise[code]), Math.Ceiling((ranges[playerClass - 1][1] - 1) * raise[code]));
                    crit |= calc.GetComponent<GM>().showCrit;
                }
        Assert.True(missed);
        Assert.True(crit);
    }

    [Fact]
    public void DamageHitAndCritSkillsEachRaiseTheirPartOfAnAttack()
    {
        var calc = OnGM();
        var gm = calc.GetComponent<GM>();
        Func<int, int, Tuple<int, bool>> attack = (seed, skill) =>
        {
            // Re-seeding before each call makes the calls with and without a skill draw the same
            // numbers, so their results differ only by the skill.
            UnityEngine.Random.seed = seed;
            gm.showCrit = false;
            return Tuple.Create(calc.CalcDMG(3, Skill(skill), 1), gm.showCrit);
        };
        var seeds = Enumerable.Range(0, 1000).ToList();
        foreach (int seed in seeds)
        {
            int hit = attack(seed, -1).Item1, raised = attack(seed, 1).Item1;
            Assert.True(hit == 0 ? raised == 0 : raised > hit);
        }
        Assert.True(seeds.Count(s => attack(s, 3).Item1 == 0) < seeds.Count(s => attack(s, -1).Item1 == 0));
        Assert.True(seeds.Count(s => attack(s, 4).Item2) > seeds.Count(s => attack(s, -1).Item2));
    }

    [Fact]
    public void HealIsNegativeWithinTheClassHealRangeAndRaisedBySkillZero()
    {
        var calc = OnGM();
        var ranges = new[] { calc.c1HealRange, calc.c2HealRange, calc.c3HealRange };
        var skills = new[] { calc.c1Skills, calc.c2Skills, calc.c3Skills };
        for (int playerClass = 1; playerClass <= 3; playerClass++)
            for (int i = 0; i < 200; i++)
            {
                var range = ranges[playerClass - 1];
                double raise = 1 + skills[playerClass - 1][0];
                Assert.InRange(-calc.CalcDMG(playerClass, Skill(-1), 4), range[0], range[1] - 1);
                Assert.InRange(-calc.CalcDMG(playerClass, Skill(0), 4), Math.Floor(range[0] * raise), Math.Ceiling((range[1] - 1) * raise));
            }
    }

    [Fact]
    public void AdrenalineGainIsSetByClassAndRaisedBySkillTwo()
    {
        var calc = OnGM();
        Assert.Equal(new[] { 30, 20, 25 }, new[] { 1, 2, 3 }.Select(c => calc.AdrenalineCalc(c, Skill(-1))));
        Assert.Equal(new[] { 38, 22, 27 }, new[] { 1, 2, 3 }.Select(c => calc.AdrenalineCalc(c, Skill(2))));
    }
}
