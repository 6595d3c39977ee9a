-- A small case, as the downloader stores it: code tables, one event with its entities, and account rows.
INSERT INTO rt_CaseCloseReason VALUES (5, 'בקשת זוכה'), (7, 'איפוס חוב'), (10, 'החלטת רשם');
INSERT INTO rt_CaseCloseReasonByCaseType VALUES (5, 1), (7, 1), (10, 2);
INSERT INTO rt_SeizurePropertyType VALUES (1, 'חשבון עו"ש', 1), (8, 'כספת', 0), (12, 'משכורת', 1);
INSERT INTO rt_SeizureHolders VALUES (3102, 'בנק לאומי');
INSERT INTO rt_FinancialDebtFundType VALUES (5, 'קרן פסק דין');
INSERT INTO rt_FinancialReceiptType VALUES (1, 'קבלה');
INSERT INTO rt_FinancialRegistrationDebtEntryType VALUES (2, 'רישום חוב');

INSERT INTO Events VALUES (1, 100, 'הליך ביצוע', '2026-11-20 09:00:00', 3, '500-1', 'L1');
INSERT INTO EntityDB VALUES (11, 'NetHozlapCommon.Model.Events.Entity.Case', '{"CaseNumber":"500-1","CaseLinkTypeId":0}', 1, 1, NULL, '500-1', 'L1', '2026-11-20 09:00:00');
INSERT INTO EntityDB VALUES (12, 'NetHozlapCommon.Model.Events.Entity.CasePartyDebtor', '{"OrdinalNumber":1,"DebtorName":"ישראל ישראלי","IsLimitedDebtor":0}', 1, 1, NULL, '500-1', 'L1', '2026-11-20 09:00:00');
INSERT INTO EntityDB VALUES (13, 'NetHozlapCommon.Model.Events.Entity.ExecutionProceeding', '{"Holder":{"HolderID":3102}}', 1, 1, NULL, '500-1', 'L1', '2026-11-20 09:00:00');

INSERT INTO EntityDB VALUES (21, 'NetHozlapCommon.Model.Events.Entity.AccountActivityPageForLawyer', '{"ActivityDate":"2026-11-01T00:00:00","ValueDate":"2026-10-30T00:00:00","DebtEntryId":1,"DebtFundDebt":1000,"DebtEntryTypeId":2,"DebtFundTypeId":5,"SourceCaseSequenceNum":"A100"}', 2, 1, NULL, '500-1', 'L1', '2026-11-01 09:00:00');
INSERT INTO EntityDB VALUES (22, 'NetHozlapCommon.Model.Events.Entity.AccountActivityPageForLawyer', '{"ActivityDate":"2026-11-20T00:00:00","ValueDate":"2026-11-18T00:00:00","DebtEntryId":2,"ReceiptNumber":7001,"DebtFundCredit":300,"ReceiptTypeId":1,"DebtFundTypeId":5,"DebtCaseBalance":700,"DebtFundsList":[{"DebtFundTypeId":5,"DebtFundBalance":700}]}', 2, 1, NULL, '500-1', 'L1', '2026-11-20 09:00:00');
