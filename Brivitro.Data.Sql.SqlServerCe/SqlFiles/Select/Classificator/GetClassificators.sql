-- Every classificator with its five custom-field slots and the field name of each slot's custom field
-- (ClassificatorDbDataModel), by title.
SELECT
    c.classificator_id,
    c.title,
    c.display_name,
    c.description,
    c.description_plain,
    c.description_search,
    c.custom_field1_id AS custom_field_1_id,
    c.custom_field1_name AS custom_field_1_name,
    c.custom_field1_definition AS custom_field_1_definition,
    c.custom_field1_class_id AS custom_field_1_class_id,
    c.custom_field1_profiling_disabled AS custom_field_1_profiling_disabled,
    c.custom_field1_profiling_values_disabled AS custom_field_1_profiling_values_disabled,
    cf1.field_name AS cf1_field_name,
    c.custom_field2_id AS custom_field_2_id,
    c.custom_field2_name AS custom_field_2_name,
    c.custom_field2_definition AS custom_field_2_definition,
    c.custom_field2_class_id AS custom_field_2_class_id,
    c.custom_field2_profiling_disabled AS custom_field_2_profiling_disabled,
    c.custom_field2_profiling_values_disabled AS custom_field_2_profiling_values_disabled,
    cf2.field_name AS cf2_field_name,
    c.custom_field3_id AS custom_field_3_id,
    c.custom_field3_name AS custom_field_3_name,
    c.custom_field3_definition AS custom_field_3_definition,
    c.custom_field3_class_id AS custom_field_3_class_id,
    c.custom_field3_profiling_disabled AS custom_field_3_profiling_disabled,
    c.custom_field3_profiling_values_disabled AS custom_field_3_profiling_values_disabled,
    cf3.field_name AS cf3_field_name,
    c.custom_field4_id AS custom_field_4_id,
    c.custom_field4_name AS custom_field_4_name,
    c.custom_field4_definition AS custom_field_4_definition,
    c.custom_field4_class_id AS custom_field_4_class_id,
    c.custom_field4_profiling_disabled AS custom_field_4_profiling_disabled,
    c.custom_field4_profiling_values_disabled AS custom_field_4_profiling_values_disabled,
    cf4.field_name AS cf4_field_name,
    c.custom_field5_id AS custom_field_5_id,
    c.custom_field5_name AS custom_field_5_name,
    c.custom_field5_definition AS custom_field_5_definition,
    c.custom_field5_class_id AS custom_field_5_class_id,
    c.custom_field5_profiling_disabled AS custom_field_5_profiling_disabled,
    c.custom_field5_profiling_values_disabled AS custom_field_5_profiling_values_disabled,
    cf5.field_name AS cf5_field_name
FROM classificators c
LEFT JOIN custom_fields cf1 ON cf1.custom_field_id = c.custom_field1_id
LEFT JOIN custom_fields cf2 ON cf2.custom_field_id = c.custom_field2_id
LEFT JOIN custom_fields cf3 ON cf3.custom_field_id = c.custom_field3_id
LEFT JOIN custom_fields cf4 ON cf4.custom_field_id = c.custom_field4_id
LEFT JOIN custom_fields cf5 ON cf5.custom_field_id = c.custom_field5_id
ORDER BY c.title
