using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FCADBQueries
    {
        /// <summary>
        /// The payroll masters' display queries; the column names are the ones the Display_
        /// operations read from the row.
        /// </summary>
        static partial void AddGetQueriesPayroll()
        {
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayMstShiftByID, new LANRERIAQuery(
                "Select ID, Name, Code, Prefix, DirectAlphaNumericNumber, SworkTime, EWorkTime, BreakFrom, Breakupto, BreakFrom2, Breakupto2, BreakFrom3, Breakupto3 " +
                "From PayMstShift Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayMstESIDispensaryByID, new LANRERIAQuery(
                "Select ID, Name, Code, Prefix, DirectAlphaNumericNumber, FLName, ISNULL(Inactive, 0) as Inactive, Address1, Address2, Address3 " +
                "From PayMstESIDispensary Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayITDeductionByID, new LANRERIAQuery(
                "Select ID, Name, Section, SubSection From PayMstITDeduction Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayLoanSchemeByID, new LANRERIAQuery(
                "Select ID, Name, Code, Prefix, DirectAlphaNumericNumber, FLName, ISNULL(Inactive, 0) as Inactive, MaxAmount, MaxPeriod, GrossPercetage, InterestType, InterestRate " +
                "From PayMstLoanScheme Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayMstCommonByID, new LANRERIAQuery(
                "Select C.ID, C.Name, C.Code, C.Prefix, C.Num, C.FLName, ISNULL(C.Inactive, 0) as Inactive, C.MasterType, C.Type, C.TypeName, C.Misc1, " +
                "C.ParentID, P.Name as ParentName " +
                "From PayMstCommon C LEFT OUTER JOIN PayMstCommon P ON P.ID = C.ParentID Where C.ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayHolidays, new LANRERIAQuery(
                "Select Description, FromDate, ToDate, Type From PayMstHolidays " +
                "Where DivisionID = LANRERIA_QUERY_FORMATUNIQUEID({0}) And StateID = LANRERIA_QUERY_FORMATUNIQUEID({1}) And Year = LANRERIA_QUERY_FORMATNUMBER({2}) " +
                "Order By FromDate"));
        }

        /// <summary>
        /// The payroll saves: an upsert by ID for a master or document header, inserts for detail
        /// rows, deletes by the keys the callers pass; {n} is the n-th QueryParamML.
        /// </summary>
        static partial void AddSetQueriesPayroll()
        {
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEmployeeAttendanceForDay, new LANRERIAQuery(
                "Delete From PayEtAttendenceDaily Where EmpID = {0} And ForDate = {1}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEmployeeJoiningCheckList, new LANRERIAQuery(
                "Delete From PayEtEmpJoiningChecklist Where ISNULL(Status, 0) = 0"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEmployeePerquisiteMonthlyWithZeroAmount, new LANRERIAQuery(
                "Delete From PayEtEmployeePerquisite Where ISNULL(Amount, 0) = 0"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEmployeePerquisiteWithZeroAmount, new LANRERIAQuery(
                "Delete From PayMstEmployeePerquisite Where ISNULL(Amount, 0) = 0"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtMonthlyAttendance, new LANRERIAQuery(
                "Delete From PayEtAttendenceMonthly Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtPerquisiteClaimdetail, new LANRERIAQuery(
                "Delete From PayEtEmployeePerquisiteClaimDetail Where VID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteExperienceDetails, new LANRERIAQuery(
                "Delete From PayMstEmployeeExperience Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteFreezePayrollNew, new LANRERIAQuery(
                "Delete From PayETFreezePayroll"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteFullAndFinalSecondary, new LANRERIAQuery(
                "Delete From PayEtLeaveTransaction Where VID = {0} And VType = {1}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteHolidaysNew, new LANRERIAQuery(
                "Delete From PayMstHolidays Where DivisionID = {0} And StateID = {1} And Year = {2}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteITDeclaration, new LANRERIAQuery(
                "Delete From PayEtEmpITDeclaration Where EmpID = {0} And Year = {1}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteLeaveAdjustmentDetailByVID, new LANRERIAQuery(
                "Delete From PayEtLeaveAdjustmentDetail Where VID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteLeaveOpening, new LANRERIAQuery(
                "Delete From PayEtLeaveTransaction Where LeaveID = {0} And CombinedVNo = 'Opening' {1}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteLoanDetailFromPayProcess, new LANRERIAQuery(
                "Delete From PayEtLoanDetail Where EmpID = {0} And Date = {1} And MasterID NOT IN (Select ID From PayEtLoan)"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteNomineeDetails, new LANRERIAQuery(
                "Delete From PayMstEmployeeNominee Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePMEtTimeSheetDetailID, new LANRERIAQuery(
                "Delete From PMEtTimeSheetDetail Where ID IN (Select * From GetRowsINList({0}))"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayConGradeCompCalculation, new LANRERIAQuery(
                "Delete From PayConGradeCompCalculation Where GradeID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayEtEmpOnHold, new LANRERIAQuery(
                "Delete From PayEtEmpOnHold Where EmpID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayEtEmpTDS, new LANRERIAQuery(
                "Delete From PayEtEmpTDS Where EmpID = {0} And TDSDate >= {1}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayEtLeaveDetail, new LANRERIAQuery(
                "Delete From PayEtLeaveDetail Where ID IN (Select * From GetRowsINList({0}))"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayEtLeaveSecondary, new LANRERIAQuery(
                "Delete From PayEtLeaveTransaction Where VID = {0}; Delete From PayEtLeaveDetail Where VID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayEtLoanDetail, new LANRERIAQuery(
                "Delete From PayEtLoanDetail Where MasterID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayMstEmployeeLeave, new LANRERIAQuery(
                "Delete From PayMstEmployeeLeaveApplicable Where EmpID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayMstLateRule, new LANRERIAQuery(
                "Delete From PayMstLateRule Where MasterID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayMstPositionType, new LANRERIAQuery(
                "Delete From PayMstPositionType"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayrollLWF, new LANRERIAQuery(
                "Delete From PayMstLWF Where Year = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePermitITDeclarationNew, new LANRERIAQuery(
                "Delete From PayETPermitITDeclaration"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteProfessionalSlabNew, new LANRERIAQuery(
                "Delete From PayMstIT_PTSlab Where Year = {0} And StateISID = {1}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteQualificationDetails, new LANRERIAQuery(
                "Delete From PayMstEmployeeQualification Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBankReconciliation, new LANRERIAQuery(
                "Insert Into PayMstEmployeePerquisite (EmpID, PerqIndex, Amount, EffectiveFrom) Values ({0}, {1}, {2}, {3})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEmp_TT_Tour, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayETEmpGP_TT_Tour Where ID = {0}) Update PayETEmpGP_TT_Tour Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, DocumentStatus = {8}, ApprovalStatus = {9}, CombinedVNo = {10}, EmpID = {11}, PeriodFrom = {12}, PeriodTo = {13}, ApprovedBy = {14}, Reason_Issue = {15}, HRUpdate = {16}, IssueCategoryID = {17} Where ID = {0} ELSE Insert Into PayETEmpGP_TT_Tour (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, DocumentStatus, ApprovalStatus, CombinedVNo, EmpID, PeriodFrom, PeriodTo, ApprovedBy, Reason_Issue, HRUpdate, IssueCategoryID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEmployeeLeaveApplicable, new LANRERIAQuery(
                "Insert Into PayMstEmployeeLeaveApplicable (ID, EmpID, LeaveID, Numbers, SOPYears, BeforeSOP, AfterSOP) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEmployeePerquisite, new LANRERIAQuery(
                "Insert Into PayMstEmployeePerquisite (EmpID, PerqIndex, Amount, EffectiveFrom) Values ({0}, {1}, {2}, {3})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEmployeePerquisiteMonthly, new LANRERIAQuery(
                "Insert Into PayEtEmployeePerquisite (EmpID, PerqIndex, Amount, Month, Year, LogID) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtAttendance, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtAttendenceDaily Where ID = {0}) Update PayEtAttendenceDaily Set EmpID = {1}, InDateTime = {2}, OutDateTime = {3}, ShiftInDateTime = {4}, ShiftOutDateTime = {5}, ForDate = {6}, TotalHours = {7}, Type = {8}, LeaveID = {9}, TourID = {10}, TerminalID = {11}, InLongitude = {12}, InLatitude = {13}, InLocation = {14}, OutLongitude = {15}, OutLatitude = {16}, OutLocation = {17} Where ID = {0} ELSE Insert Into PayEtAttendenceDaily (ID, EmpID, InDateTime, OutDateTime, ShiftInDateTime, ShiftOutDateTime, ForDate, TotalHours, Type, LeaveID, TourID, TerminalID, InLongitude, InLatitude, InLocation, OutLongitude, OutLatitude, OutLocation) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtLeaveAdjustment, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtLeaveAdjustment Where ID = {0}) Update PayEtLeaveAdjustment Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, DocumentStatus = {8}, ApprovalStatus = {9}, CombinedVNo = {10} Where ID = {0} ELSE Insert Into PayEtLeaveAdjustment (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, DocumentStatus, ApprovalStatus, CombinedVNo) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtLeaveAdjustmentDetail, new LANRERIAQuery(
                "Insert Into PayEtLeaveAdjustmentDetail (ID, VID, EmpID, LeaveID, AdjustmentType, Days, Rate, Amount, Remark) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMonthlyAttendance, new LANRERIAQuery(
                "Insert Into PayEtAttendenceMonthly (ID, Month, Year, EmpID, Holidays, LeaveWithPay, LeaveWithoutPay, PaidDays, PaidFactor, OTHours, LeaveBenefit1, LeaveBenefit2, Misc1, Misc2, Misc3, Misc4) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtOpeningLeave, new LANRERIAQuery(
                "Insert Into PayEtLeaveTransaction (ID, EmpID, LeaveID, VID, CombinedVNo, DebitCredit, LeaveNo, Rate, Amount, VType, VDate, FinancialExclude) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtPerquisiteClaim, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtEmployeePerquisiteClaim Where ID = {0}) Update PayEtEmployeePerquisiteClaim Set DivisionID = {1}, BranchID = {2}, VType = {3}, Prefix = {4}, VNo = {5}, Suffix = {6}, VDate = {7}, EmpID = {8}, Month = {9}, Year = {10}, DocumentStatus = {11}, ApprovalStatus = {12}, CombinedVNo = {13} Where ID = {0} ELSE Insert Into PayEtEmployeePerquisiteClaim (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, VDate, EmpID, Month, Year, DocumentStatus, ApprovalStatus, CombinedVNo) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtPerquisiteClaimDetail, new LANRERIAQuery(
                "Insert Into PayEtEmployeePerquisiteClaimDetail (ID, VID, VType, PerqIndex, Amount) Values ({0}, {1}, {2}, {3}, {4})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveFreezePayrollNew, new LANRERIAQuery(
                "Insert Into PayETFreezePayroll (ID, Month, Year, FreezeOn, UserID) Values ({0}, {1}, {2}, {3}, {4})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveFullAndFinal, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtEmpFullandFinal Where ID = {0}) Update PayEtEmpFullandFinal Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, DocumentStatus = {8}, ApprovalStatus = {9}, CombinedVNo = {10}, EmpID = {11}, ReleivingDate = {12}, SalaryDays = {13}, SalaryAmount = {14}, LeaveSalaryDays = {15}, LeaveSalaryAmount = {16}, IndemnityDays = {17}, IndemnityAmount = {18}, AddNotificationSalaryDays = {19}, AddNotificationSalaryAmount = {20}, LessNotificationSalaryDays = {21}, LessNotificationSalaryAmount = {22}, BonusAmount = {23}, OtherAdditionAmount = {24}, OtherDebitsAmount = {25}, FinanceDebitsAmount = {26}, NetPayable = {27}, LoanAmount = {28}, OtherDebitsDescription = {29}, StopInFinance = {30}, LeavePaidDate = {31}, IndemnityPaidDate = {32} Where ID = {0} ELSE Insert Into PayEtEmpFullandFinal (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, DocumentStatus, ApprovalStatus, CombinedVNo, EmpID, ReleivingDate, SalaryDays, SalaryAmount, LeaveSalaryDays, LeaveSalaryAmount, IndemnityDays, IndemnityAmount, AddNotificationSalaryDays, AddNotificationSalaryAmount, LessNotificationSalaryDays, LessNotificationSalaryAmount, BonusAmount, OtherAdditionAmount, OtherDebitsAmount, FinanceDebitsAmount, NetPayable, LoanAmount, OtherDebitsDescription, StopInFinance, LeavePaidDate, IndemnityPaidDate) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveHolidays, new LANRERIAQuery(
                "Insert Into PayMstHolidays (ID, Year, FromDate, ToDate, Type, Description, StateID, DivisionID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveITDeduction, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstITDeduction Where ID = {0}) Update PayMstITDeduction Set Name = {1}, Section = {2}, SectionName = {3}, SubSection = {4}, SubSectionName = {5} Where ID = {0} ELSE Insert Into PayMstITDeduction (ID, Name, Section, SectionName, SubSection, SubSectionName) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveITDescaration, new LANRERIAQuery(
                "Insert Into PayEtEmpITDeclaration (ID, EmpID, Date, Year, DeductionID, OtherIncome, Amount, Taxable, PF, TDS, Surcharge, EDUCess, HRAApr, HRAMay, HRAJun, HRAJul, HRAAug, HRASep, HRAOct, HRANov, HRADec, HRAJan, HRAFeb, HRAMar, EarningInterestOnSaving, VID, Approved, ApprovalRemark) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveITPTSlab, new LANRERIAQuery(
                "Insert Into PayMstIT_PTSlab (ID, Year, FromAmount, ToAmount, TaxRate, Surcharge, Remark, StateISID, SpecialAmount, SpecialMonth) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveLoadScheme, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstLoanScheme Where ID = {0}) Update PayMstLoanScheme Set Name = {1}, Code = {2}, FLName = {3}, Inactive = {4}, MasterType = {5}, Prefix = {6}, DirectAlphaNumericNumber = {7}, MaxAmount = {8}, MaxPeriod = {9}, GrossPercetage = {10}, InterestType = {11}, InterestTypeName = {12}, InterestRate = {13} Where ID = {0} ELSE Insert Into PayMstLoanScheme (ID, Name, Code, FLName, Inactive, MasterType, Prefix, DirectAlphaNumericNumber, MaxAmount, MaxPeriod, GrossPercetage, InterestType, InterestTypeName, InterestRate) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCommon, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstCommon Where ID = {0}) Update PayMstCommon Set MasterType = {1}, Name = {2}, Code = {3}, FLName = {4}, Inactive = {5}, Type = {6}, TypeName = {7}, Prefix = {8}, Num = {9}, Misc1 = {10}, ParentID = {11} Where ID = {0} ELSE Insert Into PayMstCommon (ID, MasterType, Name, Code, FLName, Inactive, Type, TypeName, Prefix, Num, Misc1, ParentID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstEmployee, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstEmployee Where ID = {0}) Update PayMstEmployee Set Code = {1}, Name = {2}, CardNo = {3}, FLName = {4}, Inactive = {5}, Address1 = {6}, Address2 = {7}, Address3 = {8}, PIN = {9}, CityID = {10}, StateID = {11}, CountryID = {12}, PhoneNo = {13}, CellNo = {14}, FaxNo = {15}, Email = {16}, PerAddress1 = {17}, PerAddress2 = {18}, PerAddress3 = {19}, PerPIN = {20}, PerCityID = {21}, PerStateID = {22}, PerCountryID = {23}, PerPhoneNo = {24}, PerCellNo = {25}, PerFax = {26}, PerEmail = {27}, ImeName = {28}, ImeRelation = {29}, ImeCellNo = {30}, ImePhoneNo = {31}, ImeEmail = {32}, FatherName = {33}, SpouseName = {34}, DOB = {35}, Sex = {36}, MaritalStatus = {37}, BloodGroup = {38}, Nationality = {39}, Religion = {40}, Height = {41}, Weight = {42}, JoiningDate = {43}, ProbationPeriod = {44}, ConfirmationDate = {45}, NoticePeriod = {46}, SalaryWages = {47}, ESIApplicable = {48}, ESINo = {49}, ESIStartDate = {50}, PFApplicable = {51}, PFNo = {52}, PFStartDate = {53}, CivilIDNo = {54}, RationCardNo = {55}, VoterCardNo = {56}, DLNo = {57}, DLValidUpto = {58}, PassportNo = {59}, PassportValidUpto = {60}, VisaValidUpto = {61}, BankAcNo = {62}, BankName = {63}, Branch = {64}, SwiftCode = {65}, Sourcing = {66}, Type = {67}, OTApplicable = {68}, PayMode = {69}, MasterType = {70}, CodePrefix = {71}, CodeNo = {72}, ProfTaxApplicable = {73}, LWFApplicable = {74}, PFonFullAmount = {75}, AnniversaryDate = {76}, Title = {77}, ExtraInfo = {78}, BankID = {79}, Remark = {80}, Perquisite = {81}, ESIDispensaryID = {82}, ManpowerReqLevelID = {83}, PFonFullAmountEmployer = {84}, MappingCode = {85}, FLFatherName = {86}, FLCurrentAddress = {87}, FLPermanentAddress = {88}, FLDesignation = {89}, FLNomineeName = {90}, FLRelation = {91}, FLNomineeAddress = {92}, PANNo = {93}, UANNo = {94}, BankAcNo2 = {95}, BankName2 = {96}, Branch2 = {97}, SwiftCode2 = {98}, Landlord = {99}, Reference1 = {100}, Reference2 = {101}, MotherName = {102}, A_CHolderName = {103}, PositionCode = {104}, NIAApplicable = {105}, A_CHolderName2 = {106}, AppointmentID = {107}, CityType = {108}, ApprovalStatus = {109}, NPSApplicable = {110}, NPSNo = {111}, NPSStartDate = {112}, EmployeeImage = {113} Where ID = {0} ELSE Insert Into PayMstEmployee (ID, Code, Name, CardNo, FLName, Inactive, Address1, Address2, Address3, PIN, CityID, StateID, CountryID, PhoneNo, CellNo, FaxNo, Email, PerAddress1, PerAddress2, PerAddress3, PerPIN, PerCityID, PerStateID, PerCountryID, PerPhoneNo, PerCellNo, PerFax, PerEmail, ImeName, ImeRelation, ImeCellNo, ImePhoneNo, ImeEmail, FatherName, SpouseName, DOB, Sex, MaritalStatus, BloodGroup, Nationality, Religion, Height, Weight, JoiningDate, ProbationPeriod, ConfirmationDate, NoticePeriod, SalaryWages, ESIApplicable, ESINo, ESIStartDate, PFApplicable, PFNo, PFStartDate, CivilIDNo, RationCardNo, VoterCardNo, DLNo, DLValidUpto, PassportNo, PassportValidUpto, VisaValidUpto, BankAcNo, BankName, Branch, SwiftCode, Sourcing, Type, OTApplicable, PayMode, MasterType, CodePrefix, CodeNo, ProfTaxApplicable, LWFApplicable, PFonFullAmount, AnniversaryDate, Title, ExtraInfo, BankID, Remark, Perquisite, ESIDispensaryID, ManpowerReqLevelID, PFonFullAmountEmployer, MappingCode, FLFatherName, FLCurrentAddress, FLPermanentAddress, FLDesignation, FLNomineeName, FLRelation, FLNomineeAddress, PANNo, UANNo, BankAcNo2, BankName2, Branch2, SwiftCode2, Landlord, Reference1, Reference2, MotherName, A_CHolderName, PositionCode, NIAApplicable, A_CHolderName2, AppointmentID, CityType, ApprovalStatus, NPSApplicable, NPSNo, NPSStartDate, EmployeeImage) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, {48}, {49}, {50}, {51}, {52}, {53}, {54}, {55}, {56}, {57}, {58}, {59}, {60}, {61}, {62}, {63}, {64}, {65}, {66}, {67}, {68}, {69}, {70}, {71}, {72}, {73}, {74}, {75}, {76}, {77}, {78}, {79}, {80}, {81}, {82}, {83}, {84}, {85}, {86}, {87}, {88}, {89}, {90}, {91}, {92}, {93}, {94}, {95}, {96}, {97}, {98}, {99}, {100}, {101}, {102}, {103}, {104}, {105}, {106}, {107}, {108}, {109}, {110}, {111}, {112}, {113})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstEmployeeExperience, new LANRERIAQuery(
                "Insert Into PayMstEmployeeExperience (ID, EmpID, CompanyName, Designation, Place, PeriodYear, ReasonofLeaving, PeriodMonth, FromDate, ToDate) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstEmployeeNominee, new LANRERIAQuery(
                "Insert Into PayMstEmployeeNominee (ID, EmpID, Name, Relationship, Address1, Address2, Address3, CityID, StateID, CountryID, Pin, CellNo, PhoneNo, Fax, Email, DOB, NomineeType) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstEmployeeQualification, new LANRERIAQuery(
                "Insert Into PayMstEmployeeQualification (ID, EmpID, Degree, PassingYear, Institute, Score) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstLeave, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstLeave Where ID = {0}) Update PayMstLeave Set LeaveIndemnity = {1}, Name = {2}, Code = {3}, Applicable = {4}, ApplicableName = {5}, BalTrans = {6}, Cashable = {7}, Calculation = {8}, AdditionProvision = {9}, GLID = {10}, SLID = {11}, Inactive = {12}, MasterType = {13}, Prefix = {14}, Num = {15}, IndemnityDetails = {16}, EncashCalculation = {17}, ResignationDetails = {18}, FullFinalCalculation = {19}, LeaveType = {20}, DeductionBasedOn = {21}, ContinueLeave = {22} Where ID = {0} ELSE Insert Into PayMstLeave (ID, LeaveIndemnity, Name, Code, Applicable, ApplicableName, BalTrans, Cashable, Calculation, AdditionProvision, GLID, SLID, Inactive, MasterType, Prefix, Num, IndemnityDetails, EncashCalculation, ResignationDetails, FullFinalCalculation, LeaveType, DeductionBasedOn, ContinueLeave) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePMEtTimesheet, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PMEtTimeSheet Where ID = {0}) Update PMEtTimeSheet Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, CombinedVNo = {8}, DocumentStatus = {9}, ApprovalStatus = {10}, EmpID = {11}, ToDate = {12} Where ID = {0} ELSE Insert Into PMEtTimeSheet (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, CombinedVNo, DocumentStatus, ApprovalStatus, EmpID, ToDate) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePMEtTimesheetDetail, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PMEtTimeSheetDetail Where ID = {0}) Update PMEtTimeSheetDetail Set VID = {1}, EmpID = {2}, GLAttribID1 = {3}, GLAttribID2 = {4}, GLAttribID3 = {5}, GLAttribID4 = {6}, GLAttribID5 = {7}, GLAttribID6 = {8}, GLAttribID7 = {9}, GLAttribID8 = {10}, GLAttribID9 = {11}, GLAttribID10 = {12}, FunctionID = {13}, ActivityID = {14}, Description = {15}, NormalHrs = {16}, OTHrs = {17}, TotalHrs = {18}, SchDate = {19}, VType = {20} Where ID = {0} ELSE Insert Into PMEtTimeSheetDetail (ID, VID, EmpID, GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, GLAttribID5, GLAttribID6, GLAttribID7, GLAttribID8, GLAttribID9, GLAttribID10, FunctionID, ActivityID, Description, NormalHrs, OTHrs, TotalHrs, SchDate, VType) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayConGradeCompCalculation, new LANRERIAQuery(
                "Insert Into PayConGradeCompCalculation (ID, GradeID, Alias, Calculation, SerialNo) Values ({0}, {1}, {2}, {3}, {4})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayETLeaveDetail, new LANRERIAQuery(
                "Insert Into PayEtLeaveDetail (ID, VID, LeaveID, FromDate, ToDate, Period, Reason, LeaveIn, Amount, EmpID, Rate, LeavePeriodType, IsTemperory) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtESI_PF_TDSChallan, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtESI_PF_TDSChallan Where ID = {0}) Update PayEtESI_PF_TDSChallan Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, DocumentStatus = {8}, ApprovalStatus = {9}, CombinedVNo = {10}, BankID = {11}, BankBSRCode = {12}, ChallanSNo = {13}, PaidBy = {14}, Month = {15}, Year = {16}, TDS = {17}, Surcharge = {18}, EDU = {19}, Penalty = {20}, Interest = {21}, Other = {22}, Total = {23}, TotalNos = {24}, TotalWages = {25}, EmpPer = {26}, EmpAmount = {27}, EmployerPer = {28}, EmployerAmount = {29}, ChequeNo = {30}, AC1Nos = {31}, AC1Wages = {32}, AC10Nos = {33}, AC10Wages = {34}, AC21Nos = {35}, AC21Wages = {36} Where ID = {0} ELSE Insert Into PayEtESI_PF_TDSChallan (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, DocumentStatus, ApprovalStatus, CombinedVNo, BankID, BankBSRCode, ChallanSNo, PaidBy, Month, Year, TDS, Surcharge, EDU, Penalty, Interest, Other, Total, TotalNos, TotalWages, EmpPer, EmpAmount, EmployerPer, EmployerAmount, ChequeNo, AC1Nos, AC1Wages, AC10Nos, AC10Wages, AC21Nos, AC21Wages) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtEmpOnHold, new LANRERIAQuery(
                "Insert Into PayEtEmpOnHold (ID, EmpID, HoldFor, FromDate, ToDate, Reason) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtEmpTDS, new LANRERIAQuery(
                "Insert Into PayEtEmpTDS (ID, EmpID, Month, Year, Amount, TDSDate) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtLeave, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtLeave Where ID = {0}) Update PayEtLeave Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, DocumentStatus = {8}, ApprovalStatus = {9}, CombinedVNo = {10}, EmpID = {11}, ResumeDate = {12}, Remark = {13}, PayOption = {14}, LeavePeriodType = {15}, RemarkToFinance = {16} Where ID = {0} ELSE Insert Into PayEtLeave (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, DocumentStatus, ApprovalStatus, CombinedVNo, EmpID, ResumeDate, Remark, PayOption, LeavePeriodType, RemarkToFinance) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtLeaveTransaction, new LANRERIAQuery(
                "Insert Into PayEtLeaveTransaction (ID, EmpID, LeaveID, VID, CombinedVNo, DebitCredit, LeaveNo, Rate, Amount, VType, VDate, FinancialExclude) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtLoan, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtLoan Where ID = {0}) Update PayEtLoan Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, DocumentStatus = {8}, ApprovalStatus = {9}, CombinedVNo = {10}, EmpID = {11}, LoanID = {12}, Amount = {13}, Period = {14}, InterestType = {15}, InterestRate = {16}, InterestAmount = {17}, TotalAmount = {18}, NoofInst = {19}, Payable = {20}, InstAmount = {21}, PayOption = {22}, FirstInstallment = {23}, Purpose = {24}, PaidBy = {25}, ChequeNo = {26}, ChequeDate = {27}, BankID = {28}, ApprovedAmount = {29}, LoanStatus = {30} Where ID = {0} ELSE Insert Into PayEtLoan (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, DocumentStatus, ApprovalStatus, CombinedVNo, EmpID, LoanID, Amount, Period, InterestType, InterestRate, InterestAmount, TotalAmount, NoofInst, Payable, InstAmount, PayOption, FirstInstallment, Purpose, PaidBy, ChequeNo, ChequeDate, BankID, ApprovedAmount, LoanStatus) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtLoanDetail, new LANRERIAQuery(
                "Insert Into PayEtLoanDetail (ID, MasterID, Date, Amount, InstNo, Status, EmpID, DebitCredit, PayOption) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtPFChallanExtin, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtPFChallanExtin Where ID = {0}) Update PayEtPFChallanExtin Set EmployerAC1 = {1}, EmployerAC10 = {2}, EmployerAC2 = {3}, EmployerAC21 = {4}, EmployerAC22 = {5}, EmployeeAC1 = {6}, EmployeeAC10 = {7}, EmployeeAC2 = {8}, EmployeeAC21 = {9}, EmployeeAC22 = {10}, AdminChAC1 = {11}, AdminChAC10 = {12}, AdminChAC2 = {13}, AdminChAC21 = {14}, AdminChAC22 = {15}, InspChAC1 = {16}, InspChAC10 = {17}, InspChAC2 = {18}, InspChAC21 = {19}, InspChAC22 = {20}, PenaltyChAC1 = {21}, PenaltyChAC10 = {22}, PenaltyChAC2 = {23}, PenaltyChAC21 = {24}, PenaltyChAC22 = {25}, MiscChAC1 = {26}, MiscChAC10 = {27}, MiscChAC2 = {28}, MiscChAC21 = {29}, MiscChAC22 = {30}, InterestAC1 = {31}, InterestAC10 = {32}, InterestAC2 = {33}, InterestAC21 = {34}, InterestAC22 = {35} Where ID = {0} ELSE Insert Into PayEtPFChallanExtin (ID, EmployerAC1, EmployerAC10, EmployerAC2, EmployerAC21, EmployerAC22, EmployeeAC1, EmployeeAC10, EmployeeAC2, EmployeeAC21, EmployeeAC22, AdminChAC1, AdminChAC10, AdminChAC2, AdminChAC21, AdminChAC22, InspChAC1, InspChAC10, InspChAC2, InspChAC21, InspChAC22, PenaltyChAC1, PenaltyChAC10, PenaltyChAC2, PenaltyChAC21, PenaltyChAC22, MiscChAC1, MiscChAC10, MiscChAC2, MiscChAC21, MiscChAC22, InterestAC1, InterestAC10, InterestAC2, InterestAC21, InterestAC22) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayEtPayProcess, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtPayProcess Where ID = {0}) Update PayEtPayProcess Set EmpID = {1}, PaidDays = {2}, GrossSalary = {3}, CTC = {4}, Month = {5}, Year = {6}, Misc1 = {7}, Misc2 = {8}, Misc3 = {9}, Misc4 = {10}, Misc5 = {11}, Misc6 = {12}, Misc7 = {13}, Misc8 = {14}, Misc9 = {15}, Misc10 = {16}, Misc11 = {17}, Misc12 = {18}, Misc13 = {19}, Misc14 = {20}, Misc15 = {21}, Misc16 = {22}, Misc17 = {23}, Misc18 = {24}, Misc19 = {25}, Misc20 = {26}, OTHours = {27}, OTAmount = {28}, LeaveBenefit1 = {29}, ESIDeduction = {30}, PFDeduction = {31}, TDSDeduction = {32}, ProfTaxDeduction = {33}, LWFDeduction = {34}, GrossDeduction = {35}, NetSalary = {36}, Incentive = {37}, LoanDeduction = {38}, FinanceDeduction = {39}, NetPayable = {40}, EmployerESI = {41}, EmployerPFTotal = {42}, EmployerPFAc1 = {43}, EmployerPFAc10 = {44}, EmployerPFAc2 = {45}, EmployerPFAc21 = {46}, EmployerPFAC22 = {47}, GrossEarning = {48}, ESIOn = {49}, PFEmployeeOn = {50}, PFEmployerOn = {51}, EffectiveFrom = {52}, LeaveBenefit2 = {53}, BankID = {54}, ChequeNo = {55}, LeaveEL = {56}, LeaveCL = {57}, LeaveSL = {58}, LeaveIndemnity = {59}, LWFEmployerAmount = {60}, NPSDeduction = {61}, EmployerNPS = {62}, NPSOn = {63} Where ID = {0} ELSE Insert Into PayEtPayProcess (ID, EmpID, PaidDays, GrossSalary, CTC, Month, Year, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10, Misc11, Misc12, Misc13, Misc14, Misc15, Misc16, Misc17, Misc18, Misc19, Misc20, OTHours, OTAmount, LeaveBenefit1, ESIDeduction, PFDeduction, TDSDeduction, ProfTaxDeduction, LWFDeduction, GrossDeduction, NetSalary, Incentive, LoanDeduction, FinanceDeduction, NetPayable, EmployerESI, EmployerPFTotal, EmployerPFAc1, EmployerPFAc10, EmployerPFAc2, EmployerPFAc21, EmployerPFAC22, GrossEarning, ESIOn, PFEmployeeOn, PFEmployerOn, EffectiveFrom, LeaveBenefit2, BankID, ChequeNo, LeaveEL, LeaveCL, LeaveSL, LeaveIndemnity, LWFEmployerAmount, NPSDeduction, EmployerNPS, NPSOn) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, {48}, {49}, {50}, {51}, {52}, {53}, {54}, {55}, {56}, {57}, {58}, {59}, {60}, {61}, {62}, {63})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayMstCommon, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstCommon Where ID = {0}) Update PayMstCommon Set MasterType = {1}, Name = {2}, Code = {3}, FLName = {4}, Inactive = {5}, Type = {6}, TypeName = {7}, Prefix = {8}, Num = {9}, ParentID = {10}, Misc1 = {11} Where ID = {0} ELSE Insert Into PayMstCommon (ID, MasterType, Name, Code, FLName, Inactive, Type, TypeName, Prefix, Num, ParentID, Misc1) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayMstESIDispensary, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstESIDispensary Where ID = {0}) Update PayMstESIDispensary Set MasterType = {1}, Name = {2}, Code = {3}, FLName = {4}, Inactive = {5}, Prefix = {6}, DirectAlphaNumericNumber = {7}, Address1 = {8}, Address2 = {9}, Address3 = {10} Where ID = {0} ELSE Insert Into PayMstESIDispensary (ID, MasterType, Name, Code, FLName, Inactive, Prefix, DirectAlphaNumericNumber, Address1, Address2, Address3) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayMstEmpSalary, new LANRERIAQuery(
                "Insert Into PayMstEmployeeSalary (ID, EmpID, EffectiveFrom, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10, Misc11, Misc12, Misc13, Misc14, Misc15, Misc16, Misc17, Misc18, Misc19, Misc20, ESICal, PFCal, OTCal, LWFAmount, ProfTaxCal, MiscValue1, MiscValue2, MiscValue3, MiscValue4, MiscValue5, MiscValue6, MiscValue7, MiscValue8, MiscValue9, MiscValue10, MiscValue11, MiscValue12, MiscValue13, MiscValue14, MiscValue15, MiscValue16, MiscValue17, MiscValue18, MiscValue19, MiscValue20, ESIValue, PFValue, ProfTaxValue, CTCValue, GrossSalaryValue, EmployerESI, EmployerPF, LeaveEL, LeaveCL, LeaveSL, LeaveIndemnity, NetSalary, Gross, LWFEmployerAmount, NPSCal, NPSValue, EmployerNPS) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, {48}, {49}, {50}, {51}, {52}, {53}, {54}, {55}, {56}, {57}, {58}, {59}, {60}, {61}, {62}, {63}, {64})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayMstEmployeePosting, new LANRERIAQuery(
                "Insert Into PayMstEmployeePosting (ID, EmpID, EffectiveFrom, ParentID, DesigID, DeptID, DivisionID, BranchID, GradeID, CategoryID, ShiftID, WeeklyOff, SweeklyOff, OffCompensate, LateInID, EarlyOutID, SectionID, CircleID, ZoneID, LocationID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayMstLateRule, new LANRERIAQuery(
                "Insert Into PayMstLateRule (ID, MasterID, Name, Code, PointValue, LateUpto, Nos_Point, Type, MasterType, MasterTypeName, Inactive, FY, Prefix, Num, AllowedPoints) Values (NEWID(), {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayMstPositionType, new LANRERIAQuery(
                "Insert Into PayMstPositionType (ID, DivisionID, BranchID, DepartmentID, SubDepartmentID, DesignationID, CategoryID, GradeID, CircleID, ZoneID, LocationID, QualificationID, CertificationID, CTCMin, CTCMax, Description) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayMstShift, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayMstShift Where ID = {0}) Update PayMstShift Set Name = {1}, Code = {2}, SworkTime = {3}, EWorkTime = {4}, BreakFrom = {5}, Breakupto = {6}, BreakFrom2 = {7}, Breakupto2 = {8}, BreakFrom3 = {9}, Breakupto3 = {10}, MasterType = {11}, Prefix = {12}, DirectAlphaNumericNumber = {13} Where ID = {0} ELSE Insert Into PayMstShift (ID, Name, Code, SworkTime, EWorkTime, BreakFrom, Breakupto, BreakFrom2, Breakupto2, BreakFrom3, Breakupto3, MasterType, Prefix, DirectAlphaNumericNumber) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayUpdateEmployeeJoiningCheckList, new LANRERIAQuery(
                "Delete From PayEtEmpJoiningChecklist Where EmpID = {0} And ChecklistID = {1}; Insert Into PayEtEmpJoiningChecklist (ID, EmpID, ChecklistID, Status) Values (NEWID(), {0}, {1}, {2})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayrollLWF, new LANRERIAQuery(
                "Insert Into PayMstLWF (ID, Year, StateISID, LWFEmployee, LWFEmployer) Values ({0}, {1}, {2}, {3}, {4})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePermitITDeclarationNew, new LANRERIAQuery(
                "Insert Into PayETPermitITDeclaration (ID, Month, Year, FreezeOn, UserID) Values ({0}, {1}, {2}, {3}, {4})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveResignTerminate, new LANRERIAQuery(
                "IF EXISTS (Select 1 From PayEtEmpResignTermination Where ID = {0}) Update PayEtEmpResignTermination Set BranchID = {1}, DivisionID = {2}, Prefix = {3}, VNo = {4}, Suffix = {5}, VDate = {6}, VType = {7}, DocumentStatus = {8}, ApprovalStatus = {9}, CombinedVNo = {10}, EmpID = {11}, Type = {12}, Reason = {13}, DesiredDate = {14}, Acceptance = {15}, ReleivingDate = {16} Where ID = {0} ELSE Insert Into PayEtEmpResignTermination (ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, DocumentStatus, ApprovalStatus, CombinedVNo, EmpID, Type, Reason, DesiredDate, Acceptance, ReleivingDate) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateITDeclarationProcess, new LANRERIAQuery(
                "Update PayEtEmpITDeclaration Set Approved = {1}, ApprovalRemark = {2} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateLoanDisbursement, new LANRERIAQuery(
                "Update PayEtLoan Set PaidBy = {1}, ChequeNo = {2}, ChequeDate = {3}, BankID = {4}, ApprovedAmount = {5}, ApprovalRemark = {6}, InterestAmount = {7}, PrincipleAmount = {8}, InstAmount = {9}, LoanStatus = {10} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateMstEmployeeExperience, new LANRERIAQuery(
                "Update PayMstEmployeeExperience Set EmpID = {1}, CompanyName = {2}, Designation = {3}, Place = {4}, PeriodYear = {5}, ReasonofLeaving = {6}, PeriodMonth = {7}, FromDate = {8}, ToDate = {9} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateMstEmployeeNominee, new LANRERIAQuery(
                "Update PayMstEmployeeNominee Set EmpID = {1}, Name = {2}, Relationship = {3}, Address1 = {4}, Address2 = {5}, Address3 = {6}, CityID = {7}, StateID = {8}, CountryID = {9}, Pin = {10}, CellNo = {11}, PhoneNo = {12}, Fax = {13}, Email = {14}, DOB = {15}, NomineeType = {16} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateMstEmployeeQualification, new LANRERIAQuery(
                "Update PayMstEmployeeQualification Set EmpID = {1}, Degree = {2}, PassingYear = {3}, Institute = {4}, Score = {5} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdatePaidDateInFullAndFinal, new LANRERIAQuery(
                "Update PayEtEmpFullandFinal Set LeavePaidDate = {1}, IndemnityPaidDate = {2}, StopInFinance = {3} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdatePayMstEmployeePositionCode, new LANRERIAQuery(
                "Update PayMstEmployee Set PositionCode = {1} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateReleaseDate, new LANRERIAQuery(
                "Update PayMstEmployee Set LeaveDate = {1}, LeaveReason = {2} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateResumeDate, new LANRERIAQuery(
                "Update PayEtLeave Set ResumeDate = {1} Where ID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateTroubleShooting, new LANRERIAQuery(
                "Update PayETEmpGP_TT_Tour Set HRUpdate = {1}, ApprovalStatus = {2}, ApprovalDate = {3}, ApprovedBy = {4} Where ID = {0}"));
        }
    }
}
